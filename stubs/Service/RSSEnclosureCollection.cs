// Stands in for the background service's enclosures of an item.
using System;
using System.Linq;
using JaltaVex;

namespace WXRSS
{
    public class RSSEnclosureCollection : ServiceCollection<RSSEnclosure>, CRSSEnclosureCollection
    {
        internal RSSEnclosureCollection()
        {
        }

        /// <summary>
        /// Whether every enclosure's content is on this machine.
        /// </summary>
        public bool AllEnclosuresAvailable
        {
            get { return Items.All(o => ((WXCacheMgr.CCacheObject)o.CacheObject).Status == WXCacheMgr.ObjectStatus.local); }
        }

        public CRSSEnclosure EnclosureByIndex(int nIndex)
        {
            return ByIndex(nIndex);
        }

        public CRSSEnclosure ItemByIndex(int nIndex)
        {
            return ByIndex(nIndex);
        }

        public void Add(object pObject)
        {
            throw new NotImplementedException();
        }

        public void Register(ICacheMgr pCacheMgr, string bsGroupName)
        {
            throw new NotImplementedException();
        }

        public void Unregister(ICacheMgr pCacheMgr, string bsGroupName)
        {
            throw new NotImplementedException();
        }

        public void SoftDelete()
        {
            throw new NotImplementedException();
        }

        public void Refresh(bool vbOnDemand)
        {
            throw new NotImplementedException();
        }

        public void Remove(CRSSEnclosure pEnclosure)
        {
            throw new NotImplementedException();
        }
    }
}
