// Stands in for the background service's cache group: the cache objects of one channel, their disk
// use and the channel's limits and download settings.
using System;
using System.IO;
using WXCacheMgr;

namespace WXRSS
{
    public class CacheGroup : ServiceObject, CCacheGroup, JaltaVex.ICacheGroup
    {
        private CacheObjectCollection m_oObjects = new CacheObjectCollection();

        internal CacheGroup(Service oService, string sName, string sPathName, GroupPriority ePriority) : base(oService)
        {
            Name = sName;
            PathName = sPathName;
            Priority = ePriority;
        }

        public int CacheGroupId
        {
            get { return Id; }
            set { throw new NotImplementedException(); }
        }

        public GroupPriority Priority { get; set; }
        public string Name { get; set; }
        public string PathName { get; set; }

        /// <summary>
        /// PathName within the service's cache folder.
        /// </summary>
        public string ExpandedLocalPathName
        {
            get { return Path.Combine(Service.CacheDir, PathName); }
        }

        public CCacheObjectCollection Objects
        {
            get { return m_oObjects; }
        }

        /// <summary>
        /// The megabytes that the local files of its objects take.
        /// </summary>
        public double DiskSpaceUsed
        {
            get { return m_oObjects.DiskSpaceUsed; }
        }

        public double MaxDiskSpace { get; set; }
        public double MinDiskSpace { get; set; }
        public int RoundRobin { get; set; }
        public bool DownloadsDisabled { get; set; }
        public double BytesTransferred { get; set; }

        public double bytesTransferred
        {
            get { return BytesTransferred; }
            set { BytesTransferred = value; }
        }

        public bool DownloadsDisableable { get; set; }

        /// <summary>
        /// Takes the object into the group, which looks at its URL.
        /// </summary>
        public void RegisterObject(CCacheObject pObject)
        {
            if (!m_oObjects.Items.Contains((CacheObject)pObject))
                m_oObjects.Items.Add((CacheObject)pObject);
            pObject.Group = this;
            pObject.Refresh(false);
        }

        public void UnregisterObject(CCacheObject pObject)
        {
            throw new NotImplementedException();
        }

        public CCacheObject CreateObject()
        {
            throw new NotImplementedException();
        }

        public void ManageDiskSpace()
        {
            throw new NotImplementedException();
        }

        public void ObjectCount(WXCacheMgr.ObjectStatus enumStatus, WXCacheMgr.RefreshType enumRT, out int pnCount)
        {
            throw new NotImplementedException();
        }

        public void MakeRoom(CCacheObject pCacheObject, double dfContentLength)
        {
            throw new NotImplementedException();
        }

        JaltaVex.GroupPriority JaltaVex.ICacheGroup.Priority
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        void JaltaVex.ICacheGroup.RegisterObject(JaltaVex.ICacheObject pObject)
        {
            throw new NotImplementedException();
        }

        void JaltaVex.ICacheGroup.UnregisterObject(JaltaVex.ICacheObject pObject)
        {
            throw new NotImplementedException();
        }

        JaltaVex.ICacheObject JaltaVex.ICacheGroup.CreateObject()
        {
            throw new NotImplementedException();
        }

        JaltaVex.ICacheObjectCollection JaltaVex.ICacheGroup.Objects
        {
            get { throw new NotImplementedException(); }
        }

        void JaltaVex.ICacheGroup.ObjectCount(JaltaVex.ObjectStatus enumStatus, JaltaVex.RefreshType enumRT, out int pnCount)
        {
            throw new NotImplementedException();
        }

        void JaltaVex.ICacheGroup.MakeRoom(JaltaVex.ICacheObject pCacheObject, double dfContentLength)
        {
            throw new NotImplementedException();
        }
    }
}
