/*
 * Wraps a WXCacheMgr cache-group component through the ManagedObject base, which is built from an
 * object id (0 for the parameterless constructor) or from a name. Each scalar getter first checks
 * whether Object is null and otherwise reads the named property. It returns 0, "" or false both
 * when no object is attached and when the read throws, so a caller cannot tell a failed read from
 * a real zero. Setters write the named property and then raise a change notice under the same
 * name. Objects returns a collection wrapper tied to this group's ObjectId, and the methods pass
 * the component object behind each CacheObject wrapper straight to InvokeMethod.
 */
using System;
using WXCacheMgr;

namespace TVTonicMCE
{
    public class CacheGroup : ManagedObject<WXCacheMgr.CCacheGroup>
    {
        /// <summary>
        /// Id 0 here is the state that GetItem and CacheObject.Group start from; they assign
        /// ObjectId afterwards only when a component group is actually found.
        /// </summary>
        public CacheGroup() : base(0) { }
        /// <summary>
        /// Create a lazy wrapper for an existing instance (by Id)
        /// </summary>
        public CacheGroup(int nObjectId) : base(nObjectId) { }
        public CacheGroup(string sObjectName) : base(sObjectName) { }

        /// <summary>
        /// GetItem, GroupByIndex and CacheObject.Group copy this value into a new wrapper's
        /// ObjectId, so it is what links a component group back to a wrapper.
        /// </summary>
        public int CacheGroupId
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropIntValue("CacheGroupId");
                   }
                   catch( Exception ) { return 0;  }
               }
            // The notice follows the write with the same name; a listener that rereads the getter
            // gets whatever the read returns then, including 0 if it fails.
            set { SetPropIntValue("CacheGroupId", value); FirePropertyChanged("CacheGroupId"); }
        }
        public WXCacheMgr.GroupPriority Priority
        {
            get
            {
                try { 
                    // The literal 0 converts to any enum type, so a missing object yields the
                    // GroupPriority value 0, whatever member that is.
                    if (Object == null) return 0;
						return (WXCacheMgr.GroupPriority)GetProperty("Priority");
				}
                catch( Exception ) { return 0;  }
            }
            // The enum value goes to SetProperty as is, with no range check in this wrapper.
            set {  SetProperty("Priority", value); FirePropertyChanged("Priority"); }
        }
        public string Name
        {
            get
            {
                   try {
                       // An empty string is returned both for a detached wrapper and for a failed
                       // read, so "" does not mean the group is unnamed.
                       if (Object == null) return "";
                       return GetPropStringValue("Name");
                   }
                   catch( Exception ) { return "";  }
               }
            set { SetPropStringValue("Name", value); FirePropertyChanged("Name"); }
        }
        public string PathName
        {
            get
            {
                   try {
                       if (Object == null) return "";
                       return GetPropStringValue("PathName");
                   }
                   catch( Exception ) { return "";  }
               }
            set { SetPropStringValue("PathName", value); FirePropertyChanged("PathName"); }
        }
        /// <summary>
        /// Read-only here: there is no setter, unlike PathName above.
        /// </summary>
        public string ExpandedLocalPathName
        {
            get
            {
                   try {
                       if (Object == null) return "";
                       return GetPropStringValue("ExpandedLocalPathName");
                   }
                   catch( Exception ) { return "";  }
               }
        }
        public CacheObjectCollection Objects
        {
            get
            {
                // This read's result is not used, but it still runs, so a value of another type
                // makes the cast throw before the wrapper is built.
                CCacheObjectCollection oCCacheObjectCollection = (CCacheObjectCollection)GetProperty("Objects");

                // The wrapper gets this group's ObjectId and the property name rather than the
                // collection just read, so, per its constructor, it obtains the instance from that
                // property of the owner.
                return new CacheObjectCollection(this.ObjectId, "Objects");
            }
        }
        public double DiskSpaceUsed
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       // Read-only; 0 stands for both an empty group and a failed read.
                       return GetPropDoubleValue("DiskSpaceUsed");
                   }
                   catch( Exception ) { return 0;  }
               }
        }
        public double MaxDiskSpace
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropDoubleValue("MaxDiskSpace");
                   }
                   catch( Exception ) { return 0;  }
               }
            // No check against MinDiskSpace happens here, so a maximum below the minimum reaches
            // the component unchanged.
            set { SetPropDoubleValue("MaxDiskSpace", value); FirePropertyChanged("MaxDiskSpace"); }
        }
        public double MinDiskSpace
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropDoubleValue("MinDiskSpace");
                   }
                   catch( Exception ) { return 0;  }
               }
            // Likewise unchecked against MaxDiskSpace.
            set { SetPropDoubleValue("MinDiskSpace", value); FirePropertyChanged("MinDiskSpace"); }
        }
        public int RoundRobin
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropIntValue("RoundRobin");
                   }
                   catch( Exception ) { return 0;  }
               }
            set { SetPropIntValue("RoundRobin", value); FirePropertyChanged("RoundRobin"); }
        }
        public bool DownloadsDisabled
        {
            get {
                   try {
                       if (Object == null) return false;
                       // The cast sits inside the try, so a value that is not a bool gives false,
                       // the same as a detached wrapper.
                       return (bool)GetProperty("DownloadsDisabled");
                   }
                   catch( Exception ) { return false;  }
            }
            set {  SetProperty("DownloadsDisabled", value); FirePropertyChanged("DownloadsDisabled"); }
        }
        public double bytesTransferred
        {
            get
            {
                   try {
                       if (Object == null) return 0;
                       return GetPropDoubleValue("bytesTransferred");
                   }
                   catch( Exception ) { return 0;  }
               }
            set { SetPropDoubleValue("bytesTransferred", value); FirePropertyChanged("bytesTransferred"); }
        }
        public bool DownloadsDisableable
        {
            get {
                   try {
                       if (Object == null) return false;
                       return (bool)GetProperty("DownloadsDisableable");
                   }
                   catch( Exception ) { return false;  }
            }
            set {  SetProperty("DownloadsDisableable", value); FirePropertyChanged("DownloadsDisableable"); }
        }
        #region Methods
        /// <summary>
        /// ArgpObject must not be null, or reading .Object throws NullReferenceException before
        /// InvokeMethod runs.
        /// </summary>
        public void RegisterObject(CacheObject ArgpObject)
        {
            Object[] aryParms = new Object[] { ArgpObject.Object  };
            InvokeMethod("RegisterObject", aryParms);
            return;
        }
        public void UnregisterObject(CacheObject ArgpObject)
        {
            Object[] aryParms = new Object[] { ArgpObject.Object  };
            InvokeMethod("UnregisterObject", aryParms);
            return;
        }
        public void Save(bool ArgbForceUpdate)
        {
            Object[] aryParms = new Object[] { ArgbForceUpdate };
            InvokeMethod("Save", aryParms);
            return;
        }
        /// <summary>
        /// A null argument array is passed because the member takes no parameters.
        /// </summary>
        public void ManageDiskSpace()
        {
            InvokeMethod("ManageDiskSpace", null);
            return;
        }
        public void MakeRoom(CacheObject ArgpCacheObject, double ArgdfContentLength)
        {
            // The array order, object first and then the length as a double, must match the
            // component method's parameter order.
            Object[] aryParms = new Object[] { ArgpCacheObject.Object, ArgdfContentLength };
            InvokeMethod("MakeRoom", aryParms);
            return;
        }
        #endregion
    }
}
