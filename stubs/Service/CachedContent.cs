// Stands in for what the background service's channel images and enclosures have in common: the
// cache object that holds their content, and what they show of it.
using System;
using JaltaVex;
using WXCacheMgr;

namespace WXRSS
{
    public class CachedContent : ServiceObject
    {
        internal CachedContent(Service oService) : base(oService)
        {
            PollingRate = "";
            Info = "";
            Status = JaltaVex.ObjectStatus.statusAvailable;
        }

        public JaltaVex.ICacheObject CacheObject { get; set; }

        private CCacheObject Cache
        {
            get { return (CCacheObject)CacheObject; }
        }

        public string URL
        {
            get { return Cache == null ? "" : Cache.URL; }
        }

        public string LocalPathName
        {
            get { return Cache == null ? "" : Cache.LocalPathName; }
            set { Cache.LocalPathName = value; }
        }

        public string ExpandedLocalPathName
        {
            get { return Cache == null ? "" : Cache.ExpandedLocalPathName; }
        }

        public string Type
        {
            get { return Cache == null ? "" : Cache.Type; }
            set { Cache.Type = value; }
        }

        public DateTime LastRefresh
        {
            get { return Cache == null ? DateTime.MinValue : Cache.LastRefresh; }
        }

        public double DiskSpaceUsed
        {
            get { return Cache == null ? 0 : Cache.DiskSpaceUsed; }
        }

        public string PollingRate { get; set; }
        public JaltaVex.RefreshType RefreshType { get; set; }
        public JaltaVex.ObjectStatus Status { get; protected set; }
        public string Info { get; set; }
        public DateTime PubDate { get; set; }

        public void Register(JaltaVex.ICacheMgr pCacheMgr, string bsGroupName)
        {
            pCacheMgr.RegisterObject(bsGroupName, CacheObject);
        }

        public void Unregister(JaltaVex.ICacheMgr pCacheMgr, string bsGroupName)
        {
            throw new NotImplementedException();
        }

        public void Refresh(bool vbOnDemand)
        {
            throw new NotImplementedException();
        }
    }
}
