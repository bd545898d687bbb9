namespace WXCacheMgr
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The double-NUL ending of the ComSourceInterfaces string is the list terminator that
    /// attribute expects, so removing it or adding names without keeping it breaks the event source
    /// binding.
    /// </summary>
    [ComImport, Guid("50938871-A854-44CE-8434-264EF25C57AF"), TypeLibType((short) 2), ClassInterface((short) 0), ComSourceInterfaces("WXCacheMgr._ICacheMgrEvents\0\0")]
    public class CCacheMgrClass : ICacheMgr, CCacheMgr, _ICacheMgrEvents_Event { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] public virtual extern CCacheGroup AddGroup([In, MarshalAs(UnmanagedType.BStr)] string bsGroupName, [In, MarshalAs(UnmanagedType.BStr)] string bsPathName, [In] GroupPriority Priority, [In] bool bIsTemp); [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] public virtual extern void RemoveGroup([In, MarshalAs(UnmanagedType.Interface)] CCacheGroup pGroup); [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void RegisterObject([In, MarshalAs(UnmanagedType.BStr)] string bsGroupName, [In, MarshalAs(UnmanagedType.Interface)] CCacheObject pObject); [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void UnregisterObject([In, MarshalAs(UnmanagedType.BStr)] string bsGroupName, [In, MarshalAs(UnmanagedType.Interface)] CCacheObject pObject); [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] public virtual extern int ScriptingAdvise([In, MarshalAs(UnmanagedType.IDispatch)] object pJavascriptCallbackObject, [In, MarshalAs(UnmanagedType.BStr)] string bsEventType); [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void ScriptingUnadvise([In] int lCookie); [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void RefreshObject([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pCacheObject, [In] bool vbOnDemand); [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] public virtual extern void DecideToKeep([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pCacheObject, [In] double contentLength, [In] bool bFireEvents); [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void OnComplete([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pCacheObject); [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void OnCancel([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pCacheObject, [In] int nTransferHRESULT); [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void Save([In] bool bForceUpdate); [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] public virtual extern void CacheObjectPropUpdated([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pCacheObject, [In, MarshalAs(UnmanagedType.BStr)] string bsProperty); [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void CancelAllDownloads(); }
    /// <summary>
    /// DefaultMember names OnCacheObjectUpdateStarted because it holds DispId 0, the default member
    /// for late-bound callers.
    /// </summary>
    [ComImport, ClassInterface((short) 0), DefaultMember("OnCacheObjectUpdateStarted"), TypeLibType((short) 2), Guid("37166136-AF58-4060-85B4-C2161E485B46")]
    public class CCacheMgrEventsSinkClass : _ICacheMgrEvents, CCacheMgrEventsSink { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] public virtual extern void OnCacheObjectUpdateStarted([In, MarshalAs(UnmanagedType.IDispatch)] object pCacheObject); [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] public virtual extern void OnCacheObjectUpdated([In, MarshalAs(UnmanagedType.IDispatch)] object pCacheObject); [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void OnCacheObjectUpdateCancelled([In, MarshalAs(UnmanagedType.IDispatch)] object pCacheObject); [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] public virtual extern void OnCacheObjectPropUpdated([In, MarshalAs(UnmanagedType.IDispatch)] object pCacheObject, [In, MarshalAs(UnmanagedType.BStr)] string bsProperty); [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void OnCacheMgrExited(); [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] public virtual extern void OnCacheGroupAdded([In, MarshalAs(UnmanagedType.IDispatch)] object pGroup); [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] public virtual extern void OnCacheGroupRemoved([In, MarshalAs(UnmanagedType.IDispatch)] object pGroup); [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] public virtual extern void OnPropertyChanged([In, MarshalAs(UnmanagedType.IDispatch)] object sender, [In, MarshalAs(UnmanagedType.BStr)] string propertyName, [In, MarshalAs(UnmanagedType.Struct)] object from, [In, MarshalAs(UnmanagedType.Struct)] object to); }
    /// <summary>
    /// OnStart, OnProgress, OnComplete, OnPause, OnResume, OnCancel and OnMessage carry no DispId,
    /// so they are bound by vtable order; reordering these declarations changes which native slot
    /// each one calls.
    /// </summary>
    [ComImport, ClassInterface((short) 0), Guid("0EFD0E3E-A1DA-4FE3-ACCF-B9F6F65D095F"), TypeLibType((short) 2)]
    public class CCacheObjectClass : ICacheObject, CCacheObject, _ICacheMgrTransferEvents { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] public virtual extern void Refresh([In] bool vbOnDemand); [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] public virtual extern void SoftDelete(); [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void DownloadStatus([In, Out] ref bool pIsDownloading, [In, Out] ref int enumState); [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] public virtual extern void Save([In] bool bForceUpdate); [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void VerifyDownload(); [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void CancelDownload(); [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void Download([In] bool vbOnDemand); [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void OnStart([In, MarshalAs(UnmanagedType.IDispatch)] object pTask, [In] double contentLength); [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void OnProgress([In, MarshalAs(UnmanagedType.IDispatch)] object pTask, [In] double bytesTransferred, [In] double totalBytes, [In] int downloadSpeed); [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void OnComplete([In, MarshalAs(UnmanagedType.IDispatch)] object pTask); [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void OnPause([In, MarshalAs(UnmanagedType.IDispatch)] object pTask); [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void OnResume([In, MarshalAs(UnmanagedType.IDispatch)] object pTask); [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void OnCancel([In, MarshalAs(UnmanagedType.IDispatch)] object pTask, [In] int nTransferHRESULT); [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void OnMessage([In, MarshalAs(UnmanagedType.IDispatch)] object pTask, [In, MarshalAs(UnmanagedType.BStr)] string bsMsg); }
    /// <summary>
    /// DispId -4 marks GetEnumerator as the standard enumeration member, which is what lets foreach
    /// and scripting clients walk the collection.
    /// </summary>
    [ComImport, ClassInterface((short) 0), TypeLibType((short) 2), Guid("29FB6EC2-4647-491E-9F71-A63F63579BF9")]
    public class CCacheObjectCollectionClass : ICacheObjectCollection, CCacheObjectCollection, IEnumerable { [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] public virtual extern IEnumerator GetEnumerator(); [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pObject); [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pObject); [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] public virtual extern void Sort([In, MarshalAs(UnmanagedType.BStr)] string bsPropertyName); [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] public virtual extern CCacheObject GetNewest([In] ObjectStatus enumStatus, [In] bool bIsNotInBlackOut); [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] public virtual extern CCacheObject GetOldest([In] ObjectStatus enumStatus); [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] public virtual extern CCacheObject ObjectByIndex([In] int Index); [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] public virtual extern CCacheObject GetNewestEx([In] ObjectStatus enumStatus, [In] bool bIsNotInBlackOut, [In, MarshalAs(UnmanagedType.BStr)] string bsSortBy); [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] public virtual extern void ObjectCount([In] ObjectStatus enumTargetStatus, [In] RefreshType enumTargetRT, out int pnCount); [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] public virtual extern void MakeCopy([In, MarshalAs(UnmanagedType.Interface)] CCacheObjectCollection pCopy); [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void DownloadOne(); }
    /// <summary>
    /// Methods are dispatched by vtable slot in declaration order, so the order here must match the
    /// native interface exactly; the DispIds only matter for late-bound callers.
    /// </summary>
    [ComImport, Guid("BF34ED35-FAE5-4D2E-A3AB-4F3624E4E6D2"), TypeLibType((short) 0x1040)]
    public interface IAppEvent { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] void ReportEventW([In] uint wEventType, [In] uint wEventID, [In] params object[] @params); [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] void Open([In, MarshalAs(UnmanagedType.BStr)] string bsEventSource, [In, MarshalAs(UnmanagedType.BStr)] string bsCLSID); [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] string FormatMessageW([In] bool vbReportEvent, [In] uint wEventType, [In] uint wEventID, [In] params object[] @params); [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] void Close(); }
    /// <summary>
    /// MakeRoom takes the content length as a double, like the other size arguments here, so
    /// lengths above the 32-bit range pass through unchanged.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1040), Guid("1D85B687-E9E6-4AFE-AC9E-9FA979193E5E")]
    public interface ICacheGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] void RegisterObject([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pObject); [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] void UnregisterObject([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pObject); [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] void Save([In] bool bForceUpdate); [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] CCacheObject CreateObject(); [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] void ManageDiskSpace(); [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] void ObjectCount([In] ObjectStatus enumStatus, [In] RefreshType enumRT, out int pnCount); [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] void MakeRoom([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pCacheObject, [In] double dfContentLength); }
    /// <summary>
    /// GetEnumerator is declared with new so that the custom marshaler turns the native enumerator
    /// into a managed IEnumerator; foreach over this collection depends on that marshaler being
    /// loadable.
    /// </summary>
    [ComImport, Guid("DCBFECAF-145D-4FC3-98CF-D002867F0D09"), TypeLibType((short) 0x1040)]
    public interface ICacheGroupCollection : IEnumerable { [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] new IEnumerator GetEnumerator(); [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] void Add([In, MarshalAs(UnmanagedType.Interface)] CCacheGroup pObject); [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] void Remove([In, MarshalAs(UnmanagedType.Interface)] CCacheGroup pObject); [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] CCacheGroup GroupByIndex([In] int Index); [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] int get_ObjectCount([In] ObjectStatus enumStatus, [In] RefreshType enumRT); [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] void MakeCopy([In, MarshalAs(UnmanagedType.Interface)] CCacheGroupCollection pCopy); [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] void RefreshMoreRoundRobins([In] int nMaxRoundRobins); }
    /// <summary>
    /// Values are passed to native code as plain integers, so existing numbers must not change; new
    /// priorities need new numbers.
    /// </summary>
    [Guid("04D1AB0A-1788-4EEC-A9FA-2FF3839D780B")]
    public enum GroupPriority
    {
        /// <summary>
        /// Zero is the default for an unset field, so an uninitialised priority reads as unknown
        /// rather than as a real level.
        /// </summary>
        groupPriorityUnknown = 0,
        /// <summary>
        /// Lower numbers mean more urgent priorities, with real time as the most urgent.
        /// </summary>
        groupPriorityRealTime = 1,
        groupPriorityHigh = 2,
        groupPriorityMedium = 3,
        /// <summary>
        /// Low is the highest value; any ordering by this number must treat larger values as less
        /// urgent.
        /// </summary>
        groupPriorityLow = 4
    }
}
