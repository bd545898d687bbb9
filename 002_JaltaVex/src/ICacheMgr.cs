/*
 * Declares the cache manager COM interface, whose members cover adding and removing groups,
 * registering objects into a group named by string, the group collection, and global download and
 * disk-space settings. ICacheGroup, ICacheGroupCollection and ICacheObject values pass in and out
 * as COM interface pointers. Scripting callbacks go through ScriptingAdvise, which returns an int
 * cookie that ScriptingUnadvise takes back, so a caller must keep that cookie to end the
 * subscription.
 */
using System;
using System.Runtime.InteropServices;

namespace JaltaVex
{
    [ComImport]
    [Guid("1012A139-D1FF-4984-84DC-2113D2E2A3ED")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICacheMgr
    {
        /// <summary>
        /// The group name and path cross as BSTRs, and the new group comes back as an interface
        /// pointer that the interop layer wraps for managed use.
        /// </summary>
        [DispId(0x3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICacheGroup AddGroup([In, MarshalAs(UnmanagedType.BStr)] string bsGroupName,
                             [In, MarshalAs(UnmanagedType.BStr)] string bsPathName,
                             [In] GroupPriority Priority,
                             [In] bool bIsTemp);
        [DispId(0x4)]
        void RemoveGroup([In, MarshalAs(UnmanagedType.Interface)] ICacheGroup pGroup);
        [DispId(0x5)]
        int CacheMgrId { get; set; }
        /// <summary>
        /// Unlike ICacheGroup.RegisterObject, this picks the target group by its name string
        /// instead of by an ICacheGroup reference.
        /// </summary>
        [DispId(0x6)]
        void RegisterObject([In, MarshalAs(UnmanagedType.BStr)] string bsGroupName,
                           [In, MarshalAs(UnmanagedType.Interface)] ICacheObject pObject);
        [DispId(0x7)]
        void UnregisterObject([In, MarshalAs(UnmanagedType.BStr)] string bsGroupName,
                              [In, MarshalAs(UnmanagedType.Interface)] ICacheObject pObject);
        [DispId(0x8)]
        ICacheGroupCollection Groups { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The callback is marshaled as IDispatch, so any late-bindable object can be passed; keep
        /// the returned int to pass to ScriptingUnadvise.
        /// </summary>
        [DispId(0x9)]
        int ScriptingAdvise([In, MarshalAs(UnmanagedType.IDispatch)] object pJavascriptCallbackObject,
                           [In, MarshalAs(UnmanagedType.BStr)] string bsEventType);
        [DispId(0xa)]
        void ScriptingUnadvise([In] int lCookie);
        [DispId(0xb)]
        void RefreshObject([In, MarshalAs(UnmanagedType.Interface)] ICacheObject pCacheObject, [In] bool vbOnDemand);
        [DispId(0xc)]
        double DefaultMaxDiskSpace { get; set; }
        [DispId(0xd)]
        double DefaultMinDiskSpace { get; set; }
        [DispId(0xe)]
        int MaxRoundRobins { get; set; }
        [DispId(0xf)]
        int MaxPeriodics { get; set; }
        /// <summary>
        /// contentLength is a double, like the disk-space figures, so sizes beyond the int range
        /// can pass.
        /// </summary>
        [DispId(0x11)]
        void DecideToKeep([In, MarshalAs(UnmanagedType.Interface)] ICacheObject pCacheObject, [In] double contentLength, [In] bool bFireEvents);
        [DispId(0x12)]
        void OnComplete([In, MarshalAs(UnmanagedType.Interface)] ICacheObject pCacheObject);
        /// <summary>
        /// The transfer result arrives as a raw int HRESULT, so the callee receives the failure
        /// code as data, not as an exception.
        /// </summary>
        [DispId(0x13)]
        void OnCancel([In, MarshalAs(UnmanagedType.Interface)] ICacheObject pCacheObject, [In] int nTransferHRESULT);
        [DispId(0x14)]
        double MinDiskClearance { get; set; }
        [DispId(0x15)]
        void Save([In] bool bForceUpdate);
        [DispId(0x16)]
        bool DisableDownloads { get; set; }
        [DispId(0x17)]
        IAppEvent AppEvent { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x18)]
        void CacheObjectPropUpdated([In, MarshalAs(UnmanagedType.Interface)] ICacheObject pCacheObject, [In, MarshalAs(UnmanagedType.BStr)] string bsProperty);
        [DispId(0x19)]
        int DownloadLimit { get; set; }
        [DispId(0x1a)]
        bool EnableDownloadSchedule { get; set; }
        /// <summary>
        /// The interop layer marshals DateTime as an OLE Automation DATE by default, so these times
        /// cross as DATE values.
        /// </summary>
        [DispId(0x1b)]
        DateTime DownloadStartTime { get; set; }
        [DispId(0x1c)]
        DateTime DownloadStopTime { get; set; }
        [DispId(0x1d)]
        void CancelAllDownloads();
    }
}
