// Stands in for the background service's object store: every object of the service has an int id
// here, by which the add-in finds it again. The objects live in memory for as long as the service
// runs.
using System;
using System.Collections.Generic;
using WXRSS;

namespace WXObjectStore
{
    public class CObjectStore
    {
        private Service m_oService;
        private Dictionary<int, object> m_oObjects = new Dictionary<int, object>();
        private int m_nLastId = 0;

        internal CObjectStore(Service oService)
        {
            m_oService = oService;
        }

        internal int Add(object oObject)
        {
            lock (m_oObjects)
            {
                m_oObjects[++m_nLastId] = oObject;
                return m_nLastId;
            }
        }

        /// <summary>
        /// Null when no object has that id.
        /// </summary>
        public object GetObj(int nObjectId)
        {
            lock (m_oObjects)
            {
                object oObject;
                m_oObjects.TryGetValue(nObjectId, out oObject);
                return oObject;
            }
        }

        public object GetNamedObject(string sName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Makes a new, empty object of one of the kinds that the add-in creates; null for another
        /// ProgID. The parent does not take the object: the caller attaches it.
        /// </summary>
        public IWXPersistObj CreateObject(string sProgId, object oParent)
        {
            if (sProgId == "JaltaVex.RSSChannelImage.1")
                return new RSSChannelImage(m_oService);
            if (sProgId == "WXCacheMgr.CacheObject.1")
                return new CacheObject(m_oService);
            return null;
        }
    }
}
