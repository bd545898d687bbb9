/*
 * Wraps the WXCacheMgr cache manager, whose properties hold disk-space defaults, round-robin and
 * periodic limits and download scheduling settings. Getters return 0, false or DateTime.MinValue
 * when no component object is attached or the read throws. Setters write the named property and
 * then raise a change notice for it. Groups returns a CacheGroupCollection wrapper tied to this
 * manager's CacheMgrId. Methods that take CacheObject or CacheGroup wrappers pass the wrapped
 * component object to InvokeMethod. ScriptingAdvise returns an int, and ScriptingUnadvise takes an
 * int cookie.
 */
using System;
using WXCacheMgr;
using VideoJock;

namespace TVTonicMCE
{
    public class CacheMgr : ManagedObject<WXCacheMgr.CCacheMgr>
    {
        public CacheMgr() : base(0) { }
        /// <summary>
        /// Create a lazy wrapper for an existing instance (by Id)
        /// </summary>
        public CacheMgr(int nObjectId) : base(nObjectId) { }
        public CacheMgr(string sObjectName) : base(sObjectName) { }

        #region WXCacheMgr.CCacheMgr wrapper methods
        #region Properties: Plain (no constraints)
        /// <summary>
        /// Groups uses this value, not ObjectId, as the owner id of the collection it returns.
        /// </summary>
        public int CacheMgrId
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropIntValue("CacheMgrId");
                   }
                   catch( Exception ) { return 0;  }
               }
            set { SetPropIntValue("CacheMgrId", value); FirePropertyChanged("CacheMgrId"); }
        }

        public CacheGroupCollection Groups
        {
            get
            {
                // The read result is not used, but a value of another type still makes the cast
                // throw before the wrapper is built.
                CCacheGroupCollection oCCacheGroupCollection = (CCacheGroupCollection)GetProperty("Groups");
                
                // The owner id comes from the CacheMgrId getter, which yields 0 when no object is
                // attached or the read fails, so the collection is then tied to id 0;
                // CacheGroup.Objects uses ObjectId instead.
                return new CacheGroupCollection(CacheMgrId, "Groups");
            }
        }
        /// <summary>
        /// The value is passed through as a double with no range check; 0 comes back both for a
        /// stored zero and for a failed read.
        /// </summary>
        public double DefaultMaxDiskSpace
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropDoubleValue("DefaultMaxDiskSpace");
                   }
                   catch( Exception ) { return 0;  }
               }
            set { SetPropDoubleValue("DefaultMaxDiskSpace", value); FirePropertyChanged("DefaultMaxDiskSpace"); }
        }
        /// <summary>
        /// Nothing here checks it against DefaultMaxDiskSpace, so the two can be set in either
        /// order and to any values.
        /// </summary>
        public double DefaultMinDiskSpace
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropDoubleValue("DefaultMinDiskSpace");
                   }
                   catch( Exception ) { return 0;  }
               }
            set { SetPropDoubleValue("DefaultMinDiskSpace", value); FirePropertyChanged("DefaultMinDiskSpace"); }
        }
        /// <summary>
        /// Int read with the same null and exception handling; the setter forwards negative values
        /// unchanged.
        /// </summary>
        public int MaxRoundRobins
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropIntValue("MaxRoundRobins");
                   }
                   catch( Exception ) { return 0;  }
               }
            set { SetPropIntValue("MaxRoundRobins", value); FirePropertyChanged("MaxRoundRobins"); }
        }
        /// <summary>
        /// Same pattern as MaxRoundRobins: 0 on a missing object or a failed read, and no
        /// validation on write.
        /// </summary>
        public int MaxPeriodics
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropIntValue("MaxPeriodics");
                   }
                   catch( Exception ) { return 0;  }
               }
            set { SetPropIntValue("MaxPeriodics", value); FirePropertyChanged("MaxPeriodics"); }
        }
        /// <summary>
        /// A double like the disk-space defaults, returning 0 on failure.
        /// </summary>
        public double MinDiskClearance
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropDoubleValue("MinDiskClearance");
                   }
                   catch( Exception ) { return 0;  }
               }
            set { SetPropDoubleValue("MinDiskClearance", value); FirePropertyChanged("MinDiskClearance"); }
        }
        public bool DisableDownloads
        {
            get {
                   try {
                       if (Object == null) return false;
                       // The bool cast is inside the try, so a value of another type reads as
                       // false.
                       return (bool)GetProperty("DisableDownloads");
                   }
                   catch( Exception ) { return false;  }
            }
            set {  SetProperty("DisableDownloads", value); FirePropertyChanged("DisableDownloads"); }
        }
        public int DownloadLimit
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       // 0 is returned both when the limit is 0 and when it cannot be read.
                       return GetPropIntValue("DownloadLimit");
                   }
                   catch( Exception ) { return 0;  }
               }
            set { SetPropIntValue("DownloadLimit", value); FirePropertyChanged("DownloadLimit"); }
        }
        public bool EnableDownloadSchedule
        {
            get {
                   try {
                       if (Object == null) return false;
                       // False on a detached wrapper or a failed read, so callers cannot use false
                       // alone to tell that scheduling is off.
                       return (bool)GetProperty("EnableDownloadSchedule");
                   }
                   catch( Exception ) { return false;  }
            }
            set {  SetProperty("EnableDownloadSchedule", value); FirePropertyChanged("EnableDownloadSchedule"); }
        }
        public DateTime DownloadStartTime
        {
            get
            {
                try
                {
                    // DateTime.MinValue is the sentinel for a detached wrapper or a failed read,
                    // so callers compare against it; a DateTime is never null.
                    if (Object == null) return DateTime.MinValue;
                    return GetPropDateTimeValue("DownloadStartTime");
                }
                catch (Exception)
                {
                    return DateTime.MinValue; 
                }
            }
            // Writing DateTime.MinValue is allowed, and a later read of it cannot be told apart
            // from a failed read.
            set { SetPropDateTimeValue("DownloadStartTime", value); FirePropertyChanged("DownloadStartTime"); }
        }
        public DateTime DownloadStopTime
        {
            get
            {
                try
                {
                    if (Object == null) return DateTime.MinValue;
                    // Same sentinel handling as DownloadStartTime; neither setter checks that the
                    // stop time is after the start time.
                    return GetPropDateTimeValue("DownloadStopTime");
                }
                catch (Exception)
                {
                    return DateTime.MinValue; 
                }
            }
            set { SetPropDateTimeValue("DownloadStopTime", value); FirePropertyChanged("DownloadStopTime"); }
        }
        #endregion
        #region Methods
        public void RemoveGroup(CacheGroup ArgpGroup)
        {
            // ArgpGroup must not be null; its underlying component object is what gets passed.
            Object[] aryParms = new Object[] { ArgpGroup.Object  };
            InvokeMethod("RemoveGroup", aryParms);
            return;
        }
        public void RegisterObject(string ArgbsGroupName, CacheObject ArgpObject)
        {
            // This form picks the group by name string, whereas CacheGroup.RegisterObject is
            // called on the group wrapper itself.
            Object[] aryParms = new Object[] { ArgbsGroupName, ArgpObject.Object };
            InvokeMethod("RegisterObject", aryParms);
            return;
        }
        public void UnregisterObject(string ArgbsGroupName, CacheObject ArgpObject)
        {
            // The group name and the object wrapper are forwarded in that order, matching
            // RegisterObject.
            Object[] aryParms = new Object[] { ArgbsGroupName, ArgpObject.Object };
            InvokeMethod("UnregisterObject", aryParms);
            return;
        }
        /// <summary>
        /// ScriptingUnadvise takes an int cookie, and this method returns the int the component
        /// gives back.
        /// </summary>
        public Int32 ScriptingAdvise(Object ArgpJavascriptCallbackObject, string ArgbsEventType)
        {
            Object[] aryParms = new Object[] { ArgpJavascriptCallbackObject, ArgbsEventType };
            Object retVal = InvokeMethod("ScriptingAdvise", aryParms);
            // Unboxing with (int) throws NullReferenceException if InvokeMethod returns null and
            // InvalidCastException if it returns a non-int.
            return (int)retVal;
        }
        public void ScriptingUnadvise(int ArglCookie)
        {
            Object[] aryParms = new Object[] { ArglCookie  };
            // The cookie is forwarded without any check against values returned by
            // ScriptingAdvise.
            InvokeMethod("ScriptingUnadvise", aryParms);
            return;
        }
        public void RefreshObject(CacheObject ArgpCacheObject, bool ArgvbOnDemand)
        {
            // The CacheObject wrapper must not be null; the on-demand flag is forwarded as given.
            Object[] aryParms = new Object[] { ArgpCacheObject.Object, ArgvbOnDemand };
            InvokeMethod("RefreshObject", aryParms);
            return;
        }
        public void DecideToKeep(CacheObject ArgpCacheObject, double ArgcontentLength, bool ArgbFireEvents)
        {
            // Three arguments in fixed order: the object, its content length as a double, and the
            // flag for firing events.
            Object[] aryParms = new Object[] { ArgpCacheObject.Object, ArgcontentLength, ArgbFireEvents };
            InvokeMethod("DecideToKeep", aryParms);
            return;
        }
        public void Save(bool ArgbForceUpdate)
        {
            Object[] aryParms = new Object[] { ArgbForceUpdate };
            // Same signature as CacheGroup.Save and CacheObject.Save; the flag is forwarded
            // untouched.
            InvokeMethod("Save", aryParms);
            return;
        }
        public void CancelAllDownloads()
        {
            // A null argument array is passed because the member takes no parameters.
            InvokeMethod("CancelAllDownloads", null);
            return;
        }
        #endregion
        #endregion
    }
}
