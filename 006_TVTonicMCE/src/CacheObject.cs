/*
 * Wraps one WXCacheMgr cache object, a cached item with a URL, local path, status, refresh times
 * and a download task, through the ManagedObject base. Scalar getters return 0, "", or
 * DateTime.MinValue when no object is attached or the read throws. The CacheMgr, Group and
 * DownloadTask getters instead build a fresh wrapper from the related component object's id and
 * have no try/catch. Setters write the named property and then raise a change notice. The On*
 * methods take the task as a plain Object and forward it with the progress or result values; the
 * remaining methods start downloads, refresh, save, verify, cancel and soft-delete.
 */
using System;
using WXCacheMgr;
using VideoJock;

namespace TVTonicMCE
{
    public class CacheObject : ManagedObject<WXCacheMgr.CCacheObject>
    {
        public CacheObject() : base(0) { }
        /// <summary>
        /// Create a lazy wrapper for an existing instance (by Id)
        /// </summary>
        public CacheObject(int nObjectId) : base(nObjectId) { }
        public CacheObject(string sObjectName) : base(sObjectName) { }

        #region WXCacheMgr.CCacheObject wrapper methods
        #region Properties: Plain (no constraints)

        /// <summary>
        /// Returns a wrapper even when the property is null; it then keeps id 0 from the
        /// parameterless constructor, so test CacheMgrId rather than null.
        /// </summary>
        public CacheMgr CacheMgr
        {
            get
            {
                CacheMgr oCacheMgr = new CacheMgr();
                // This read has no try/catch, so a non-CCacheMgr value throws to the caller,
                // unlike the scalar getters.
                WXCacheMgr.CCacheMgr oObject = (WXCacheMgr.CCacheMgr)GetProperty("CacheMgr");
                if (oObject != null)
                    oCacheMgr.ObjectId = oObject.CacheMgrId;
                return oCacheMgr;
            }
        }
        /// <summary>
        /// Same pattern as CacheMgr: always a new wrapper, id 0 when there is no group, and no
        /// try/catch, so a value that is not a CCacheGroup throws to the caller.
        /// </summary>
        public CacheGroup Group
        {
            get
            {
                CacheGroup oCacheGroup = new CacheGroup();
                WXCacheMgr.CCacheGroup oObject = (WXCacheMgr.CCacheGroup)GetProperty("Group");
                if (oObject != null)
                    oCacheGroup.ObjectId = oObject.CacheGroupId;
                return oCacheGroup;
            }
        }
        public WXCacheMgr.RefreshType RefreshType
        {
            get
            {
                try {
                    if (Object == null) return 0;
                    // The raw value is cast straight to RefreshType inside the try, so an
                    // incompatible value reads as the enum value 0.
                    return (WXCacheMgr.RefreshType)GetProperty("RefreshType");
                }
                catch( Exception ) { return 0;  }
            }
            set
            {
                // SetProperty swallows a failed write, so the property-changed notice is raised
                // either way.
                SetProperty("RefreshType", value); FirePropertyChanged("RefreshType");
            }
        }
        /// <summary>
        /// GetItem, GetNewest, GetOldest, ObjectByIndex and GetNewestEx copy this value into a new
        /// wrapper's ObjectId.
        /// </summary>
        public int CacheObjectId
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropIntValue("CacheObjectId");
                   }
                   catch( Exception ) { return 0;  }
               }
            // This setter changes the component's property only; the wrapper's own ObjectId is
            // left as it was.
            set { SetPropIntValue("CacheObjectId", value); FirePropertyChanged("CacheObjectId"); }
        }

        public string URL
        {
            get
            {
                   try {
                       if (Object == null) return "";
                       // "" is returned both for a detached wrapper and for a failed read, so an
                       // empty URL does not prove none is set.
                       return GetPropStringValue("URL");
                   }
                   catch( Exception ) { return "";  }
               }
            set { SetPropStringValue("URL", value); FirePropertyChanged("URL"); }
        }

        /// <summary>
        /// Kept as a string; this wrapper does no parsing or validation of the rate.
        /// </summary>
        public string PollingRate
        {
            get
            {
                   try {
                       if (Object == null) return "";
                       return GetPropStringValue("PollingRate");
                   }
                   catch( Exception ) { return "";  }
               }
            set { SetPropStringValue("PollingRate", value); FirePropertyChanged("PollingRate"); }
        }

        /// <summary>
        /// A plain string property; a failed read also yields "".
        /// </summary>
        public string DownloadTaskName
        {
            get
            {
                   try {
                       if (Object == null) return "";
                       return GetPropStringValue("DownloadTaskName");
                   }
                   catch( Exception ) { return "";  }
               }
            set { SetPropStringValue("DownloadTaskName", value); FirePropertyChanged("DownloadTaskName"); }
        }

        public DateTime LastRefresh
        {
            get
            {
                try
                {
                    if (Object == null) return DateTime.MinValue;
                    // DateTime.MinValue marks a detached wrapper or a failed read, so compare
                    // against it before doing date arithmetic.
                    return GetPropDateTimeValue("LastRefresh");
                }
                catch (Exception)
                {
                    return DateTime.MinValue; 
                }
            }
            set { SetPropDateTimeValue("LastRefresh", value); FirePropertyChanged("LastRefresh"); }
        }
        /// <summary>
        /// Read-only here, unlike LocalPathName below, which has a setter.
        /// </summary>
        public string ExpandedLocalPathName
        {
            get
            {
                try
                {
                    if (Object == null) return "";
                    return GetPropStringValue("ExpandedLocalPathName");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
        public string LocalPathName
        {
            get
            {
                try
                {
                    if (Object == null) return "";
                    return GetPropStringValue("LocalPathName");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            // The write goes through SetPropStringValue; ExpandedLocalPathName has no setter and
            // is only ever read.
            set { SetPropStringValue("LocalPathName", value); FirePropertyChanged("LocalPathName"); }
        }
        public double DiskSpaceUsed
        {
            get
            {
                try
                {
                    if (Object == null) return 0;
                    // Read-only double; 0 stands for both an empty item and a failed read.
                    return GetPropDoubleValue("DiskSpaceUsed");
                }
                catch (Exception)
                {
                    return 0; 
                }
            }
        }
        public string Type
        {
            get
            {
                try
                {
                    if (Object == null) return "";
                    // Writable string; TypeEx below is read-only.
                    return GetPropStringValue("Type");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { SetPropStringValue("Type", value); FirePropertyChanged("Type"); }
        }
        public WXCacheMgr.ObjectStatus Status
        {
            get
            {
                try
                {
                    if (Object == null) return 0;
                    // An incompatible value is caught and reads as the ObjectStatus value 0, which
                    // GetNewest and ObjectCount callers should keep in mind when comparing
                    // statuses.
                    return (WXCacheMgr.ObjectStatus)GetProperty("Status");
                }
                catch (Exception)
                {
                    return 0; 
                }
            }
            set
            {
                // The enum value goes to SetProperty unchanged, with the notice raised after the
                // write.
                SetProperty("Status", value); FirePropertyChanged("Status");
            }
        }

        public DateTime PubDate
        {
            get
            {
                try
                {
                    if (Object == null) return DateTime.MinValue;
                    // Same DateTime.MinValue sentinel as LastRefresh; the setter accepts any
                    // DateTime.
                    return GetPropDateTimeValue("PubDate");
                }
                catch (Exception)
                {
                    return DateTime.MinValue;
                }
            }
            set { SetPropDateTimeValue("PubDate", value); FirePropertyChanged("PubDate"); }
        }

        public string Info
        {
            get
            {
                try
                {
                    if (Object == null) return "";
                    // A free-form string; "" on a missing object or a failed read.
                    return GetPropStringValue("Info");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { SetPropStringValue("Info", value); FirePropertyChanged("Info"); }
        }
        public int RefreshRetryCount
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       // 0 here can mean either no retries or a failed read.
                       return GetPropIntValue("RefreshRetryCount");
                   }
                   catch( Exception ) { return 0;  }
               }
            set { SetPropIntValue("RefreshRetryCount", value); FirePropertyChanged("RefreshRetryCount"); }
        }
        public DateTime NextRefresh
        {
            get
            {
                try
                {
                    if (Object == null) return DateTime.MinValue;
                    // A failed read gives DateTime.MinValue, which lies before any real date, so a
                    // "due now" comparison against the clock would treat it as already due.
                    return GetPropDateTimeValue("NextRefresh");
                }
                catch (Exception)
                {
                    return DateTime.MinValue; 
                }
            }
            set { SetPropDateTimeValue("NextRefresh", value); FirePropertyChanged("NextRefresh"); }
        }
        public string TypeEx
        {
            get
            {
                   try {
                       if (Object == null) return "";
                       // Read-only; only Type has a setter.
                       return GetPropStringValue("TypeEx");
                   }
                   catch( Exception ) { return "";  }
               }
        }
        public Task DownloadTask
        {
            get
            {
                // Returned even when the property is null, in which case its ObjectId is never
                // assigned.
                Task oTask = new Task();
                // No try/catch here, so a value that is not an ITask throws rather than
                // defaulting.
                JaltaVex.ITask oObject = (JaltaVex.ITask)GetProperty("DownloadTask");
                // The task wrapper is keyed by the ITask's TaskId, the same way CacheMgr and Group
                // use their ids.
                if (oObject != null)
                    oTask.ObjectId = oObject.TaskId;
                return oTask;
            }
        }
        public string Protocol
        {
            get
            {
                   try {
                       // A string property with the usual "" fallback.
                       if (Object == null) return "";
                       return GetPropStringValue("Protocol");
                   }
                   catch( Exception ) { return "";  }
               }
            set { SetPropStringValue("Protocol", value); FirePropertyChanged("Protocol"); }
        }
        public double bytesTransferred
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       // Double with a 0 fallback; the setter lets callers overwrite the count
                       // directly.
                       return GetPropDoubleValue("bytesTransferred");
                   }
                   catch( Exception ) { return 0;  }
               }
            set { SetPropDoubleValue("bytesTransferred", value); FirePropertyChanged("bytesTransferred"); }
        }
        public DateTime LastModified
        {
            get
            {
                try
                {
                    if (Object == null) return DateTime.MinValue;
                    // Uses the DateTime.MinValue sentinel like the other date properties.
                    return GetPropDateTimeValue("LastModified");
                }
                catch (Exception)
                {
                    return DateTime.MinValue;
                }
            }
            set { SetPropDateTimeValue("LastModified", value); FirePropertyChanged("LastModified"); }
        }
        public double LastKnownSize
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       // Double with a 0 fallback, so an unknown size and a failed read look the
                       // same.
                       return GetPropDoubleValue("LastKnownSize");
                   }
                   catch( Exception ) { return 0;  }
               }
            set { SetPropDoubleValue("LastKnownSize", value); FirePropertyChanged("LastKnownSize"); }
        }
        #endregion
        #region Methods
        public void OnPause(Object ArgpTask)
        {
            // The task is passed as a plain Object with no conversion or null check.
            Object[] aryParms = new Object[] { ArgpTask };
            InvokeMethod("OnPause", aryParms);
            return;
        }
        public void OnResume(Object ArgpTask)
        {
            Object[] aryParms = new Object[] { ArgpTask };
            InvokeMethod("OnResume", aryParms);
            return;
        }
        public void OnCancel(Object ArgpTask, int ArgnTransferHRESULT)
        {
            Object[] aryParms = new Object[] { ArgpTask, ArgnTransferHRESULT };
            // The transfer HRESULT goes through as an int after the task, in that order.
            InvokeMethod("OnCancel", aryParms);
            return;
        }
        public void OnMessage(Object ArgpTask, string ArgbsMsg)
        {
            Object[] aryParms = new Object[] { ArgpTask, ArgbsMsg };
            // Task first, then the message string.
            InvokeMethod("OnMessage", aryParms);
            return;
        }
        /// <summary>
        /// Methods go through InvokeMethod, which swallows component errors as the property reads
        /// and writes do.
        /// </summary>
        public void Refresh(bool ArgvbOnDemand)
        {
            Object[] aryParms = new Object[] { ArgvbOnDemand };
            InvokeMethod("Refresh", aryParms);
            return;
        }
        public void SoftDelete()
        {
            // A null argument array, because the member takes no parameters.
            InvokeMethod("SoftDelete", null);
            return;
        }
        public void Save(bool ArgbForceUpdate)
        {
            Object[] aryParms = new Object[] { ArgbForceUpdate };
            InvokeMethod("Save", aryParms);
            return;
        }
        public void VerifyDownload()
        {
            // Also parameterless, so a null argument array.
            InvokeMethod("VerifyDownload", null);
            return;
        }
        public void CancelDownload()
        {
            InvokeMethod("CancelDownload", null);
            return;
        }
        public void Download(bool ArgvbOnDemand)
        {
            Object[] aryParms = new Object[] { ArgvbOnDemand };
            // The on-demand flag is forwarded as given, as in Refresh.
            InvokeMethod("Download", aryParms);
            return;
        }
        public void OnStart(Object ArgpTask, double ArgcontentLength)
        {
            Object[] aryParms = new Object[] { ArgpTask, ArgcontentLength };
            // The content length is a double, matching the double sizes used by MakeRoom and
            // DecideToKeep.
            InvokeMethod("OnStart", aryParms);
            return;
        }
        public void OnProgress(Object ArgpTask, double ArgbytesTransferred, double ArgtotalBytes, int ArgdownloadSpeed)
        {
            // The array order (task, bytes so far, total bytes, speed) must match the component's
            // parameters; the speed is an int while the byte counts are doubles.
            Object[] aryParms = new Object[] { ArgpTask, ArgbytesTransferred, ArgtotalBytes, ArgdownloadSpeed };
            InvokeMethod("OnProgress", aryParms);
            return;
        }
        public void OnComplete(Object ArgpTask)
        {
            Object[] aryParms = new Object[] { ArgpTask };
            // Only the task is passed; any final byte count has to come from earlier OnProgress
            // calls or the bytesTransferred setter.
            InvokeMethod("OnComplete", aryParms);
            return;
        }
        #endregion
        #endregion
    }
}
