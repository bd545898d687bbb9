// Stands in for the background service's cache groups, keyed by their names.
using System;
using System.Linq;
using WXCacheMgr;

namespace WXRSS
{
    public class CacheGroupCollection : ServiceCollection<CacheGroup>, CCacheGroupCollection
    {
        internal CacheGroupCollection()
        {
        }

        /// <summary>
        /// The cache objects of all the groups.
        /// </summary>
        public int ObjectCount
        {
            get { return Items.Sum(o => o.Objects.Count); }
        }

        public CCacheGroup GroupByIndex(int Index)
        {
            return ByIndex(Index);
        }

        public void Add(CCacheGroup pObject)
        {
            throw new NotImplementedException();
        }

        public void Remove(CCacheGroup pObject)
        {
            throw new NotImplementedException();
        }

        public int get_ObjectCount(ObjectStatus enumStatus, RefreshType enumRT)
        {
            throw new NotImplementedException();
        }

        public void MakeCopy(CCacheGroupCollection pCopy)
        {
            throw new NotImplementedException();
        }

        public void RefreshMoreRoundRobins(int nMaxRoundRobins)
        {
            throw new NotImplementedException();
        }

        protected override string KeyOf(CacheGroup oItem)
        {
            return oItem.Name;
        }
    }
}
