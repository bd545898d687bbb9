// Stands in for the background service's cache objects of a cache group.
using System;
using System.Linq;
using WXCacheMgr;

namespace WXRSS
{
    public class CacheObjectCollection : ServiceCollection<CacheObject>, CCacheObjectCollection
    {
        internal CacheObjectCollection()
        {
        }

        public double DiskSpaceUsed
        {
            get { return Items.Sum(o => o.DiskSpaceUsed); }
        }

        public CCacheObject ObjectByIndex(int Index)
        {
            return ByIndex(Index);
        }

        public void Add(CCacheObject pObject)
        {
            throw new NotImplementedException();
        }

        public void Remove(CCacheObject pObject)
        {
            throw new NotImplementedException();
        }

        public void Sort(string bsPropertyName)
        {
            throw new NotImplementedException();
        }

        public CCacheObject GetNewest(ObjectStatus enumStatus, bool bIsNotInBlackOut)
        {
            throw new NotImplementedException();
        }

        public CCacheObject GetOldest(ObjectStatus enumStatus)
        {
            throw new NotImplementedException();
        }

        public CCacheObject GetNewestEx(ObjectStatus enumStatus, bool bIsNotInBlackOut, string bsSortBy)
        {
            throw new NotImplementedException();
        }

        public void ObjectCount(ObjectStatus enumTargetStatus, RefreshType enumTargetRT, out int pnCount)
        {
            throw new NotImplementedException();
        }

        public void MakeCopy(CCacheObjectCollection pCopy)
        {
            throw new NotImplementedException();
        }

        public void DownloadOne()
        {
            throw new NotImplementedException();
        }
    }
}
