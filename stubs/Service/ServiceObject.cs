// Stands in for what the background service's objects have in common: the id that the object
// store gives each of them, and the store's temporary flag.
using System;
using WXObjectStore;

namespace WXRSS
{
    public class ServiceObject : IWXPersistObj
    {
        private int m_nId;

        internal ServiceObject(Service oService)
        {
            Service = oService;
            m_nId = oService.Store.Add(this);
        }

        internal Service Service { get; private set; }

        protected int Id
        {
            get { return m_nId; }
        }

        public bool TempObj { get; set; }

        public string ObjectType
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// The service keeps its objects in memory, so the live object is the saved one.
        /// </summary>
        public void Save(bool bForceUpdate)
        {
        }

        public void HardDelete()
        {
            throw new NotImplementedException();
        }
    }
}
