namespace JaltaVex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM interop declaration for a dual interface: the runtime routes calls through the vtable in
    /// declaration order, so members must stay in this order and must not be added, removed or
    /// reordered, or early-bound calls land on the wrong slot.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("E71BF61D-F50F-4F6C-A2CE-44B8B340ED0B")]
    [TypeLibTypeAttribute(((short)(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
    public interface ICacheObject {

        /// <summary>
        /// DispIds are the late-bound identity of each member; they must match the type library,
        /// and each accessor repeats its property's id so both paths agree.
        /// </summary>
        [DispId(1)]
        ICacheMgr CacheMgr {
            // InternalCall marks the accessor as implemented by the runtime's COM stub, so the
            // interface has no managed body to edit.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            get;
        }
        
        // Property accessors for WXCacheMgr.CCacheObject.Group
        /// <summary>
        /// SUPPORTS: ICacheGroup Group { get; set; }
        /// </summary>
        /// <remarks>
        /// 	gets and sets Object Group
/// <para>
/// Sample Call In VB6: oMyObject.Group = Object
/// </para>
/// <para>
/// REMARKS: 	gets and sets Object Group
/// </para>
/// <para>
/// HELPSTRING: 	gets and sets Object Group
/// </para>
/// </remarks>
        [DispId(2)]
        ICacheGroup Group {
            // The getter and setter both carry DispId 2, which is how IDispatch pairs a property
            // get with its put.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2)]
            get;
            // The setter marshals the group as a COM interface pointer, so it takes an ICacheGroup
            // reference and never a copy of its state.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        // Property accessors for WXCacheMgr.CCacheObject.RefreshType
        /// <summary>
        /// SUPPORTS: RefreshType RefreshType { get; set; }
        /// </summary>
        /// <remarks>
        /// 	returns the object's RefreshType
/// <para>
/// Sample Call In VB6: MyObject.RefreshType
/// </para>
/// <para>
/// REMARKS: 	returns the object's RefreshType
/// </para>
/// <para>
/// HELPSTRING: 	returns the object's RefreshType
/// </para>
/// </remarks>
        [DispId(3)]
        RefreshType RefreshType {
            // RefreshType is passed as its underlying integer value, so the numbering of its
            // members must match the native enum.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }
        
        // Property accessors for WXCacheMgr.CCacheObject.CacheObjectId
        /// <summary>
        /// SUPPORTS: int CacheObjectId { get; set; }
        /// </summary>
        /// <remarks>
        /// 	Unique ID assigned to the Object
/// <para>
/// Sample Call In VB6: lMyId = Object.Id '...
/// </para>
/// <para>
/// HELPSTRING: 	Unique ID assigned to the Object
/// </para>
/// </remarks>
        [DispId(4)]
        int CacheObjectId {
            // The id is an int, a 32-bit COM long; values beyond its range cannot cross this
            // boundary.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }
        
        // Property accessors for WXCacheMgr.CCacheObject.URL
        /// <summary>
        /// SUPPORTS: string URL { get; set; }
        /// </summary>
        /// <remarks>
        /// 	Source URL to locate/download the Object to cache
/// <para>
/// Sample Call In VB6: szUrl = Object.Url '...
/// </para>
/// <para>
/// REMARKS: 	Source URL to locate/download the Object to cache
/// </para>
/// <para>
/// HELPSTRING: 	This string must be formatted so that it contains the file path, file name and file extension of the file to download.
/// </para>
/// </remarks>
        [DispId(5)]
        string URL {
            // Strings cross as BSTR, so the native side receives a length-prefixed copy rather
            // than the managed string.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(5)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        // Method accessors for WXCacheMgr.CCacheObject
        /// <summary>
        /// SUPPORTS: void Refresh ( bool vbOnDemand )
        /// </summary>
        /// <remarks>
        /// 	Updates the pending download time
/// <para>
/// Sample Call In VB6: Call Object.Refresh
/// </para>
/// <para>
/// REMARKS: 	Updates the pending download time
/// </para>
/// <para>
/// HELPSTRING: 	Updates the pending download time
/// </para>
/// </remarks>
        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Refresh([In] bool vbOnDemand);
        
        // Property accessors for WXCacheMgr.CCacheObject.PollingRate
        /// <summary>
        /// SUPPORTS: string PollingRate { get; set; }
        /// </summary>
        /// <remarks>
        /// 	Time, in minutes, before Object should be updated.
/// <para>
/// Sample Call In VB6: szPollingRate = Object.PollingRate '...
/// </para>
/// <para>
/// REMARKS: 	Time, in minutes, before Object should be updated.
/// </para>
/// </remarks>
        [DispId(7)]
        string PollingRate {
            // PollingRate is a string even though its remarks describe minutes, so callers format
            // and parse the number themselves.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(7)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        // Property accessors for WXCacheMgr.CCacheObject.DownloadTaskName
        /// <summary>
        /// SUPPORTS: string DownloadTaskName { get; set; }
        /// </summary>
        /// <remarks>
        /// 	Key used to assign a task to the Object
/// <para>
/// Sample Call In VB6: szTaskName = Object.DownloadTaskName
/// </para>
/// <para>
/// REMARKS: 	Key used to assign a task to the Object
/// </para>
/// <para>
/// HELPSTRING: 	Key used to assign a task to the Object
/// </para>
/// </remarks>
        [DispId(8)]
        string DownloadTaskName {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(8)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        // Property accessors for WXCacheMgr.CCacheObject.LastRefresh
        /// <summary>
        /// SUPPORTS: DateTime LastRefresh { get; set; }
        /// </summary>
        /// <remarks>
        /// 	UDB generated, Date object most recently refreshed.
/// <para>
/// Sample Call In VB6: dtObjectDate = Object.LastRefresh '...
/// </para>
/// <para>
/// REMARKS: 	UDB generated, Date object most recently refreshed.
/// </para>
/// <para>
/// HELPSTRING: 	UDB generated, Date object most recently refreshed.
/// </para>
/// </remarks>
        [DispId(9)]
        DateTime LastRefresh {
            // DateTime is marshalled as an OLE Automation DATE, a double counting days, so
            // precision finer than about a millisecond is not kept.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Read-only and without remarks; for a settable path, LocalPathName is the member to use.
        /// </summary>
        [DispId(10)]
        string ExpandedLocalPathName {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(10)]
            get;
        }
        
        // Property accessors for WXCacheMgr.CCacheObject.LocalPathName
        /// <summary>
        /// SUPPORTS: string LocalPathName { get; set; }
        /// </summary>
        /// <remarks>
        /// 	The expanded (optional prefix removed) local directory where the file lives
/// <para>
/// Sample Call In VB6: Object.LocalPathName = szPathName
/// </para>
/// <para>
/// REMARKS: 	The expanded (optional prefix removed) local directory where the file lives
/// </para>
/// <para>
/// HELPSTRING: 	The directory where the file lives on the local machine
/// </para>
/// </remarks>
        [DispId(11)]
        string LocalPathName {
            // LocalPathName has DispId 11, one above ExpandedLocalPathName at 10, so the two ids
            // must not be swapped.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(11)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Disk space is a double rather than an integer, so sizes above the int range still fit.
        /// </summary>
        [DispId(12)]
        double DiskSpaceUsed {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }
        
        // Property accessors for WXCacheMgr.CCacheObject.Type
        /// <summary>
        /// SUPPORTS: string Type { get; set; }
        /// </summary>
        /// <remarks>
        /// 	Describes the source type of the file
/// <para>
/// Sample Call In VB6: szType = Object.Type
/// </para>
/// <para>
/// REMARKS: 	Describes the source type of the file
/// </para>
/// <para>
/// HELPSTRING: 	Describes the source type of the file
/// </para>
/// </remarks>
        [DispId(13)]
        string Type {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(13)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        // Property accessors for WXCacheMgr.CCacheObject.Status
        /// <summary>
        /// SUPPORTS: ObjectStatus Status { get; set; }
        /// </summary>
        /// <remarks>
        /// 	Download status of the file.
/// <para>
/// Sample Call In VB6: Object.Status = Target
/// </para>
/// <para>
/// REMARKS: 	Download status of the file.
/// </para>
/// <para>
/// HELPSTRING: 	Download status of the file.
/// </para>
/// </remarks>
        [DispId(14)]
        ObjectStatus Status {
            // ObjectStatus crosses as its integer value; a value the native enum does not define
            // is not rejected here.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }
        
        // Property accessors for WXCacheMgr.CCacheObject.PubDate
        /// <summary>
        /// SUPPORTS: DateTime PubDate { get; set; }
        /// </summary>
        [DispId(15)]
        DateTime PubDate {
            // PubDate has no remarks; it is a DATE like LastRefresh and has the same precision
            // limit.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }
        
        // Property accessors for WXCacheMgr.CCacheObject.Info
        /// <summary>
        /// SUPPORTS: string Info { get; set; }
        /// </summary>
        /// <remarks>
        /// 	User defined Info string.
/// <para>
/// Sample Call In VB6: Object.Info = Info
/// </para>
/// <para>
/// REMARKS: 	User defined Info string.
/// </para>
/// <para>
/// HELPSTRING: 	User defined Info string.
/// </para>
/// </remarks>
        [DispId(16)]
        string Info {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(16)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        // Method accessors for WXCacheMgr.CCacheObject
        /// <summary>
        /// SUPPORTS: void SoftDelete (  )
        /// </summary>
        /// <remarks>
        /// 	Flags the Object for later deletion from the cache.
/// <para>
/// Sample Call In VB6: Call Object.SoftDelete
/// </para>
/// <para>
/// REMARKS: 	Flags the Object for later deletion from the cache.
/// </para>
/// <para>
/// HELPSTRING: 	Flags the Object for later deletion from the cache.
/// </para>
/// </remarks>
        [DispId(17)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SoftDelete();
        
        /// <summary>
        /// SUPPORTS: void DownloadStatus ( ref bool pIsDownloading , ref int enumState )
        /// </summary>
        /// <remarks>
        /// 	Displays information about the state of an object being downloaded
/// <para>
/// Sample Call In VB6: Object.DownloadStatus pIsDownloading, enumState
/// </para>
/// <para>
/// REMARKS: 	Displays information about the state of an object being downloaded
/// </para>
/// <para>
/// HELPSTRING: 	Displays information about the state of an object being downloaded
/// </para>
/// </remarks>
        [DispId(19)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void DownloadStatus([In, Out] ref bool pIsDownloading, [In, Out] ref int enumState);
        
        // Property accessors for WXCacheMgr.CCacheObject.RefreshRetryCount
        /// <summary>
        /// SUPPORTS: int RefreshRetryCount { get; set; }
        /// </summary>
        /// <remarks>
        /// 	number of refresh attempts so far in this run
/// <para>
/// Sample Call In VB6: vaSet = Object.RefreshRetryCount
/// </para>
/// <para>
/// REMARKS: 	number of refresh attempts so far in this run
/// </para>
/// <para>
/// HELPSTRING: 	number of refresh attempts so far in this run
/// </para>
/// </remarks>
        [DispId(20)]
        int RefreshRetryCount {
            // The retry count is a 32-bit int that can be set as well as read.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In]
            set;
        }
        
        // Property accessors for WXCacheMgr.CCacheObject.NextRefresh
        /// <summary>
        /// SUPPORTS: DateTime NextRefresh { get; set; }
        /// </summary>
        /// <remarks>
        /// 	UDB generated, Date object is next to be updated.
/// <para>
/// REMARKS: 	UDB generated, Date object is next to be updated.
/// </para>
/// <para>
/// HELPSTRING: 	UDB generated, Date object is next to be updated.
/// </para>
/// </remarks>
        [DispId(21)]
        DateTime NextRefresh {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Read-only; DispId 18 is unused between SoftDelete at 17 and DownloadStatus at 19, and
        /// that gap must be kept.
        /// </summary>
        [DispId(22)]
        string TypeEx {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(22)]
            get;
        }
        
        // Method accessors for WXCacheMgr.CCacheObject
        /// <summary>
        /// SUPPORTS: void Save ( bool bForceUpdate )
        /// </summary>
        /// <remarks>
        /// 	Updates all the values to the UDB
/// <para>
/// Sample Call In VB6: Call Object.Save
/// </para>
/// <para>
/// REMARKS: 	Updates all the values to the UDB
/// </para>
/// <para>
/// HELPSTRING: 	Updates all the values to the UDB
/// </para>
/// </remarks>
        [DispId(23)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Save([In] bool bForceUpdate);
        
        // Method accessors for WXCacheMgr.CCacheObject
        /// <summary>
        /// SUPPORTS: void VerifyDownload (  )
        /// </summary>
        /// <remarks>
        /// 	Confirms that the static properties of the object match the managed properties
/// <para>
/// Sample Call In VB6: Call Object.VerifyDownload
/// </para>
/// <para>
/// REMARKS: 	Confirms that the static properties of the object match the managed properties
/// </para>
/// <para>
/// HELPSTRING: 	Confirms that the static properties of the object match the managed properties
/// </para>
/// </remarks>
        [DispId(24)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void VerifyDownload();
        
        // Property accessors for WXCacheMgr.CCacheObject.DownloadTask
        /// <summary>
        /// SUPPORTS: ITask DownloadTask { get; }
        /// </summary>
        /// <remarks>
        /// 	Gets a reference to the CTask object associated with this CCacheObject
/// <para>
/// Sample Call In VB6: Set Task = Object.DownloadTask
/// </para>
/// <para>
/// REMARKS: 	Gets a reference to the CTask object associated with this CCacheObject
/// </para>
/// <para>
/// HELPSTRING: 	Gets a reference to the CTask object associated with this CCacheObject
/// </para>
/// </remarks>
        [DispId(25)]
        ITask DownloadTask {
            // Only a getter is declared, so the task tied to this object cannot be assigned
            // through this interface.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(25)]
            get;
        }
        
        // Property accessors for WXCacheMgr.CCacheObject.Protocol
        /// <summary>
        /// SUPPORTS: string Protocol { get; set; }
        /// </summary>
        /// <remarks>
        /// 	Gets or sets the protocol to use to download the CCachedObject.
/// <para>
/// Sample Call In VB6: szProtocol = Object.Protocol
/// </para>
/// </remarks>
        [DispId(26)]
        string Protocol {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(26)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        // Method accessors for WXCacheMgr.CCacheObject
        /// <summary>
        /// SUPPORTS: void CancelDownload (  )
        /// </summary>
        /// <remarks>
        /// 	Stops the download of a single CachedObject(file)
/// <para>
/// Sample Call In VB6: Object.CancelDownload
/// </para>
/// </remarks>
        [DispId(27)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void CancelDownload();
        
        // Property accessors for WXCacheMgr.CCacheObject.BytesTransferred
        /// <summary>
        /// SUPPORTS: double BytesTransferred { get; set; }
        /// </summary>
        /// <remarks>
        /// 	Gets the number of bytes transferred for this CachedObject
/// <para>
/// Sample Call In VB6: lngBytes = Object.BytesTransferred
/// </para>
/// </remarks>
        [DispId(28)]
        double BytesTransferred {
            // Byte counts are doubles; compare them with a tolerance or round them, not by exact
            // integer equality.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(28)]
            [param: In]
            set;
        }
        
        // Method accessors for WXCacheMgr.CCacheObject
        /// <summary>
        /// SUPPORTS: void Download ( bool vbOnDemand )
        /// </summary>
        /// <remarks>
        /// 	Starts the download process for a single CachedObject(file)
/// <para>
/// Sample Call In VB6: Object.Download
/// </para>
/// </remarks>
        [DispId(29)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Download([In] bool vbOnDemand);
        
        // Property accessors for WXCacheMgr.CCacheObject.LastModified
        /// <summary>
        /// SUPPORTS: DateTime LastModified { get; set; }
        /// </summary>
        /// <remarks>
        /// 	Gets the server modified date/time for this CachedObject
/// <para>
/// Sample Call In VB6: dModified = Object.LastModified
/// </para>
/// </remarks>
        [DispId(30)]
        DateTime LastModified {
            // LastModified is settable even though the remarks describe it as the server's date.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [param: In]
            set;
        }
        
        // Property accessors for WXCacheMgr.CCacheObject.LastKnownSize
        /// <summary>
        /// SUPPORTS: double LastKnownSize { get; set; }
        /// </summary>
        /// <remarks>
        /// 	Gets the size of the CachedObject at the server prior to download
/// <para>
/// Sample Call In VB6: lngKnownSize = Object.LastKnownSize
/// </para>
/// </remarks>
        [DispId(31)]
        double LastKnownSize {
            // LastKnownSize is a double, like BytesTransferred, so the two can be compared
            // directly to show progress.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [param: In]
            set;
        }
    }
}
