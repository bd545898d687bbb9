// Stands in for the background service's cache manager: a cache group per channel, and the limits
// and download settings that it keeps, as they were set. A new group takes the default limits.
using System;
using WXCacheMgr;

namespace WXRSS
{
    public class CacheMgr : ServiceObject, CCacheMgr, JaltaVex.ICacheMgr
    {
        private CacheGroupCollection m_oGroups = new CacheGroupCollection();

        internal CacheMgr(Service oService) : base(oService)
        {
        }

        public int CacheMgrId
        {
            get { return Id; }
            set { throw new NotImplementedException(); }
        }

        public CCacheGroupCollection Groups
        {
            get { return m_oGroups; }
        }

        public double DefaultMaxDiskSpace { get; set; }
        public double DefaultMinDiskSpace { get; set; }
        public int MaxRoundRobins { get; set; }
        public int MaxPeriodics { get; set; }
        public double MinDiskClearance { get; set; }
        public bool DisableDownloads { get; set; }
        public int DownloadLimit { get; set; }
        public bool EnableDownloadSchedule { get; set; }
        public DateTime DownloadStartTime { get; set; }
        public DateTime DownloadStopTime { get; set; }

        public IAppEvent AppEvent
        {
            get { throw new NotImplementedException(); }
        }

        public CCacheGroup AddGroup(string bsGroupName, string bsPathName, GroupPriority Priority, bool bIsTemp)
        {
            CacheGroup oGroup = new CacheGroup(Service, bsGroupName, bsPathName, Priority);
            oGroup.TempObj = bIsTemp;
            oGroup.MaxDiskSpace = DefaultMaxDiskSpace;
            oGroup.MinDiskSpace = DefaultMinDiskSpace;
            m_oGroups.Items.Add(oGroup);
            return oGroup;
        }

        public void RemoveGroup(CCacheGroup pGroup)
        {
            m_oGroups.Items.Remove((CacheGroup)pGroup);
        }

        /// <summary>
        /// Takes the object into the group of that name.
        /// </summary>
        public void RegisterObject(string bsGroupName, CCacheObject pObject)
        {
            CacheGroup oGroup = (CacheGroup)m_oGroups[bsGroupName];
            if (oGroup == null)
                throw new ArgumentException(String.Format("No cache group '{0}'", bsGroupName));
            oGroup.RegisterObject(pObject);
        }

        public void UnregisterObject(string bsGroupName, CCacheObject pObject)
        {
            throw new NotImplementedException();
        }

        public int ScriptingAdvise(object pJavascriptCallbackObject, string bsEventType)
        {
            throw new NotImplementedException();
        }

        public void ScriptingUnadvise(int lCookie)
        {
            throw new NotImplementedException();
        }

        public void RefreshObject(CCacheObject pCacheObject, bool vbOnDemand)
        {
            throw new NotImplementedException();
        }

        public void DecideToKeep(CCacheObject pCacheObject, double contentLength, bool bFireEvents)
        {
            throw new NotImplementedException();
        }

        public void OnComplete(CCacheObject pCacheObject)
        {
            throw new NotImplementedException();
        }

        public void OnCancel(CCacheObject pCacheObject, int nTransferHRESULT)
        {
            throw new NotImplementedException();
        }

        public void CacheObjectPropUpdated(CCacheObject pCacheObject, string bsProperty)
        {
            throw new NotImplementedException();
        }

        public void CancelAllDownloads()
        {
            throw new NotImplementedException();
        }

        // The events that the service does not raise here are never used.
#pragma warning disable 67
        public event _ICacheMgrEvents_OnCacheObjectUpdateStartedEventHandler OnCacheObjectUpdateStarted;
        public event _ICacheMgrEvents_OnCacheObjectUpdatedEventHandler OnCacheObjectUpdated;
        public event _ICacheMgrEvents_OnCacheObjectUpdateCancelledEventHandler OnCacheObjectUpdateCancelled;
        public event _ICacheMgrEvents_OnCacheObjectPropUpdatedEventHandler OnCacheObjectPropUpdated;
        public event _ICacheMgrEvents_OnCacheMgrExitedEventHandler OnCacheMgrExited;
        public event _ICacheMgrEvents_OnCacheGroupAddedEventHandler OnCacheGroupAdded;
        public event _ICacheMgrEvents_OnCacheGroupRemovedEventHandler OnCacheGroupRemoved;
        public event _ICacheMgrEvents_OnPropertyChangedEventHandler OnPropertyChanged;
#pragma warning restore 67

        JaltaVex.ICacheGroup JaltaVex.ICacheMgr.AddGroup(string bsGroupName, string bsPathName, JaltaVex.GroupPriority Priority, bool bIsTemp)
        {
            throw new NotImplementedException();
        }

        void JaltaVex.ICacheMgr.RemoveGroup(JaltaVex.ICacheGroup pGroup)
        {
            throw new NotImplementedException();
        }

        void JaltaVex.ICacheMgr.RegisterObject(string bsGroupName, JaltaVex.ICacheObject pObject)
        {
            RegisterObject(bsGroupName, (CCacheObject)pObject);
        }

        void JaltaVex.ICacheMgr.UnregisterObject(string bsGroupName, JaltaVex.ICacheObject pObject)
        {
            throw new NotImplementedException();
        }

        JaltaVex.ICacheGroupCollection JaltaVex.ICacheMgr.Groups
        {
            get { throw new NotImplementedException(); }
        }

        void JaltaVex.ICacheMgr.RefreshObject(JaltaVex.ICacheObject pCacheObject, bool vbOnDemand)
        {
            throw new NotImplementedException();
        }

        void JaltaVex.ICacheMgr.DecideToKeep(JaltaVex.ICacheObject pCacheObject, double contentLength, bool bFireEvents)
        {
            throw new NotImplementedException();
        }

        void JaltaVex.ICacheMgr.OnComplete(JaltaVex.ICacheObject pCacheObject)
        {
            throw new NotImplementedException();
        }

        void JaltaVex.ICacheMgr.OnCancel(JaltaVex.ICacheObject pCacheObject, int nTransferHRESULT)
        {
            throw new NotImplementedException();
        }

        JaltaVex.IAppEvent JaltaVex.ICacheMgr.AppEvent
        {
            get { throw new NotImplementedException(); }
        }

        void JaltaVex.ICacheMgr.CacheObjectPropUpdated(JaltaVex.ICacheObject pCacheObject, string bsProperty)
        {
            throw new NotImplementedException();
        }
    }
}
