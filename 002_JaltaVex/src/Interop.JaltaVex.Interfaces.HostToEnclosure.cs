namespace JaltaVex
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // TypeLibType: 0x1040
    [ComImport, TypeLibType((short) 0x1040), Guid("58F63677-0439-44E2-A743-56E96BDC8DB2")]
    public interface IHost
    {
        // MemberDispId: 3
        [DispId(3)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        // MemberDispId: 4
        [DispId(4)]
        int HostId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [param: In] set; }
        // MemberDispId: 5
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Pause();
        // MemberDispId: 6
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Resume();
        // MemberDispId: 7
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Stop();
        // MemberDispId: 8
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Suspend();
        // MemberDispId: 9
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Start([In] bool bCreateMessageLoop);
        // MemberDispId: 10
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IPlugIn QueryPlugIn([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName);
        // MemberDispId: 11
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ITask QueryTask([MarshalAs(UnmanagedType.BStr), In] string bsTaskName);
        // MemberDispId: 12
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PauseTask([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName);
        // MemberDispId: 13
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        void ResumeTask([MarshalAs(UnmanagedType.BStr), In] string bsTaskName);
        // MemberDispId: 14
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopTask([MarshalAs(UnmanagedType.BStr), In] string bsTaskName);
        // MemberDispId: 15
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void SuspendTask([MarshalAs(UnmanagedType.BStr), In] string bsTaskName);
        // MemberDispId: 16
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddTask([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName, [MarshalAs(UnmanagedType.Interface), In] ITask pObject);
        // MemberDispId: 17
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveTask([In, MarshalAs(UnmanagedType.Interface)] ITask pTask);
        // MemberDispId: 18
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        void StartTask([In, MarshalAs(UnmanagedType.BStr)] string bsName, [MarshalAs(UnmanagedType.BStr), In] string bsPlugInProgId, [In] bool vbAutoStart, [In] int nParentTaskId);
        // MemberDispId: 19
        [DispId(0x13)]
        int TaskCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)] get; }
        // MemberDispId: 20
        [DispId(20)]
        ITaskCollection Tasks { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        // MemberDispId: 22
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void TaskPausedNotify([In, MarshalAs(UnmanagedType.Interface)] ITask pTask);
        // MemberDispId: 23
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        void TaskResumedNotify([MarshalAs(UnmanagedType.Interface), In] ITask pTask);
        // MemberDispId: 24
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        int ScriptingAdvise([MarshalAs(UnmanagedType.IDispatch), In] object pJavascriptCallbackObject, [In, MarshalAs(UnmanagedType.BStr)] string bsEventType);
        // MemberDispId: 25
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ScriptingUnadvise([In, MarshalAs(UnmanagedType.I4)] int lCookie);
        // MemberDispId: 26
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string bsProgId);
        // MemberDispId: 31
        [DispId(0x1f)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object CreateTempObject([In, MarshalAs(UnmanagedType.BStr)] string bsProgId);
        // MemberDispId: 29
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ExitHost([In, MarshalAs(UnmanagedType.I4)] int nCode);
        // MemberDispId: 30
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void TaskStateChangedNotify([MarshalAs(UnmanagedType.Interface), In] ITask pTask);
    }

    // TypeLibType: 0x1040
    [Guid("E7D45FFD-6C68-43AC-B78C-201A4CCFB2CE"), ComImport, TypeLibType((short) 0x1040)]
    public interface IPlugIn
    {
        // MemberDispId: 1
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TaskResult Run([MarshalAs(UnmanagedType.Interface), In] ITask pTask);
    }

    // TypeLibType: 0x1040
    [ComImport, TypeLibType((short) 0x1040), Guid("BF34ED35-FAE5-4D2E-A3AB-4F3624E4E6D2")]
    public interface IAppEvent
    {
        // MemberDispId: 1
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReportEventW([In] uint wEventType, [In] uint wEventID, [In] params object[] @params);
        // MemberDispId: 2
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Open([In, MarshalAs(UnmanagedType.BStr)] string bsEventSource, [In, MarshalAs(UnmanagedType.BStr)] string bsCLSID);
        // MemberDispId: 3
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string FormatMessageW([In] bool vbReportEvent, [In] uint wEventType, [In] uint wEventID, [In] params object[] @params);
        // MemberDispId: 4
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Close();
    }

    // TypeLibType: 0x1040
    [Guid("AE5AE40E-F52E-4813-B129-7AAF2B95291D"), ComImport, TypeLibType((short) 0x1040), DefaultMember("CategoryValue")]
    public interface IRSSCategory
    {
        /// <summary>
        /// A ComImport interface is called through its vtable in the order its members are
        /// declared. Members here must not be reordered, inserted or removed unless the COM class
        /// changes in the same way. This property has no DispId attribute, so only its position
        /// binds it.
        /// </summary>
        int RSSCategoryId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        // MemberDispId: 4
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void Save([In] bool bForceUpdate);
        // MemberDispId: 5
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void HardDelete();
    }

    /// <summary>
    /// This is a coclass interface. It reuses the IRSSCategory GUID and names CRSSCategoryClass, so
    /// `new CRSSCategory()` creates that COM class and hands it back through IRSSCategory. The two
    /// GUIDs must stay equal, and this interface adds no members of its own.
    /// </summary>
    [ComImport, Guid("AE5AE40E-F52E-4813-B129-7AAF2B95291D"), CoClass(typeof(CRSSCategoryClass))]
    public interface CRSSCategory : IRSSCategory
    {
    }

    // TypeLibType: 0x1040
    [Guid("63A7CBC2-CC95-4E07-9B2A-D662F55BBDE5"), TypeLibType((short) 0x1040), ComImport]
    public interface IRSSCategoryCollection : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes this indexer the default member. Index crosses as a VARIANT, so any key
        /// type the COM collection accepts can be passed. The result also comes back as a VARIANT
        /// inside an object, and callers must cast it. foreach uses the DispId -4 GetEnumerator
        /// below, whose custom marshaler wraps the COM enumerator as an IEnumerator.
        /// </summary>
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        // MemberDispId: -4
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new IEnumerator GetEnumerator();
        // MemberDispId: 4
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void Add([In, MarshalAs(UnmanagedType.IDispatch)] object pObject);
        // MemberDispId: 5
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CRSSCategory CategoryByIndex([In] int nIndex);
        // MemberDispId: 6
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CategoryExists([MarshalAs(UnmanagedType.BStr), In] string bsDomain, [MarshalAs(UnmanagedType.BStr), In] string bsValue);
        // MemberDispId: 7
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] CRSSCategory pCategory);
        // MemberDispId: 8
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CRSSCategory ItemByIndex([In] int nIndex);
    }

    /// <summary>
    /// This coclass interface shares the IRSSCategoryCollection GUID, so `new
    /// CRSSCategoryCollection()` creates CRSSCategoryCollectionClass. Changing either GUID on its
    /// own breaks that creation path and the casts between the two.
    /// </summary>
    [ComImport, Guid("63A7CBC2-CC95-4E07-9B2A-D662F55BBDE5"), CoClass(typeof(CRSSCategoryCollectionClass))]
    public interface CRSSCategoryCollection : IRSSCategoryCollection
    {
    }

    // TypeLibType: 0x1040
    [Guid("E21C05BE-D66D-4F8B-88F1-689DB04C1E6C"), TypeLibType((short) 0x1040), ComImport]
    public interface IRSSChannel
    {
        /// <summary>
        /// These properties carry no DispId and are reached only by vtable position. Their order,
        /// both among themselves and ahead of get_ItemsFiltered and the methods, is part of the
        /// binary contract with the COM class. Moving one line shifts every call after it.
        /// </summary>
        int RSSChannelId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Strings cross as BSTRs in both directions, and a null string reaches the COM side as a
        /// null BSTR.
        /// </summary>
        string Title { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// ServiceUUID has only a getter, so managed code can read it but never assign it.
        /// </summary>
        string ServiceUUID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string TrackingLevel { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string AdService { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string TalriTorCategory { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string CustomProperty { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string ChannelFormat { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string Program { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// TTL is a plain 32-bit integer, and nothing on this side checks its range.
        /// </summary>
        int TTL { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// By default a bool on a COM interface crosses as VARIANT_BOOL. That applies to
        /// OnChannelMenu, IsPreview and the bForceUpdate arguments below.
        /// </summary>
        bool OnChannelMenu { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        bool IsPreview { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Image is read and written through the CRSSChannelImage coclass interface and marshaled
        /// as a plain interface pointer in both directions.
        /// </summary>
        CRSSChannelImage Image { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// CacheGroup, Feed and Items have getters only, so managed code can read these objects but
        /// never replace them on the channel.
        /// </summary>
        ICacheGroup CacheGroup { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        CRSSFeed Feed { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        CRSSItemCollection Items { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// This is a property getter that takes arguments, and C# cannot declare that as a named
        /// property, so it appears as a method named get_ItemsFiltered. It still fills the getter
        /// slot at this position, so it must stay between Items and Register. The COM class decides
        /// what the lFilter and lSortDirection values mean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CRSSItemCollection get_ItemsFiltered([In] int lFilter, [In, MarshalAs(UnmanagedType.BStr)] string bsSortProperty, [In] int lSortDirection);
        // MemberDispId: 35
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)]
        void Register([MarshalAs(UnmanagedType.Interface), In] ICacheMgr pCacheMgr);
        // MemberDispId: 36
        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        // MemberDispId: 39
        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SoftDelete();
        // MemberDispId: 40
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void HardDelete();
        // MemberDispId: 46
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2e)]
        void Save([In] bool bForceUpdate);
    }

    /// <summary>
    /// This coclass interface has the same GUID as IRSSChannel, so `new CRSSChannel()` creates
    /// CRSSChannelClass. Collections return channels through this type and take them back in
    /// Remove.
    /// </summary>
    [ComImport, Guid("E21C05BE-D66D-4F8B-88F1-689DB04C1E6C"), CoClass(typeof(CRSSChannelClass))]
    public interface CRSSChannel : IRSSChannel
    {
    }

    // TypeLibType: 0x1040
    [ComImport, TypeLibType((short) 0x1040), Guid("9CCF94BC-32B1-4334-9D05-378E038B5CA4")]
    public interface IRSSChannelCollection : IEnumerable
    {
        /// <summary>
        /// Count (DispId 1) is read-only. The `new` GetEnumerator below hides
        /// IEnumerable.GetEnumerator with a version that goes through DispId -4. Its custom
        /// marshaler converts the COM enumerator into an IEnumerator, and that is what foreach
        /// uses.
        /// </summary>
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        /// <summary>
        /// This is the default member (DispId 0). Both the index and the returned value are
        /// VARIANTs, so callers pass whatever key type the COM collection accepts and cast the
        /// object they get back.
        /// </summary>
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        // MemberDispId: -4
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new IEnumerator GetEnumerator();
        // MemberDispId: 4
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([MarshalAs(UnmanagedType.IDispatch), In] object pObject);
        // MemberDispId: 5
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void Sort([In, MarshalAs(UnmanagedType.BStr)] string bsPropertyName);
        // MemberDispId: 6
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Register([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        // MemberDispId: 7
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr);
        // MemberDispId: 8
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SoftDelete();
        // MemberDispId: 11
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CRSSChannel ChannelByIndex([In] int nIndex);
        // MemberDispId: 13
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CRSSChannelCollection ChannelsByCategoryWith([MarshalAs(UnmanagedType.BStr), In] string bsCategoryName, [MarshalAs(UnmanagedType.BStr), In] string vCategoryValue);
        // MemberDispId: 15
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveByTitle([In, MarshalAs(UnmanagedType.BStr)] string bsTitle);
        // MemberDispId: 16
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] CRSSChannel pChannel);
        // MemberDispId: 17
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        void MakeCopy([MarshalAs(UnmanagedType.Interface), In] CRSSChannelCollection pCopy);
        // MemberDispId: 18
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        CRSSChannel ItemByIndex([In] int nIndex);
    }

    /// <summary>
    /// MakeCopy and ChannelsByCategoryWith exchange collections through this coclass interface. It
    /// must therefore keep the IRSSChannelCollection GUID, and `new CRSSChannelCollection()`
    /// creates CRSSChannelCollectionClass.
    /// </summary>
    [ComImport, Guid("9CCF94BC-32B1-4334-9D05-378E038B5CA4"), CoClass(typeof(CRSSChannelCollectionClass))]
    public interface CRSSChannelCollection : IRSSChannelCollection
    {
    }

    // TypeLibType: 0x1040
    [ComImport, TypeLibType((short) 0x1040), Guid("76103D8A-C282-4713-A42B-F87483509D8F")]
    public interface IRSSChannelImage
    {
        /// <summary>
        /// The same rule as for the channel applies here. These properties have no DispId and are
        /// bound by order, so they must stay in this sequence ahead of Register.
        /// </summary>
        int RSSChannelImageId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        string Link { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Width and Height are plain ints with no range enforced here. Any value, including zero
        /// or a negative number, reaches the COM object unchanged.
        /// </summary>
        int Width { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        int Height { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Here CacheObject has a setter, so a caller can attach a cache object to the image. On
        /// IRSSEnclosure the same property can only be read.
        /// </summary>
        ICacheObject CacheObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        // MemberDispId: 45
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Register([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [MarshalAs(UnmanagedType.BStr), In] string bsGroupName);
        // MemberDispId: 46
        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [MarshalAs(UnmanagedType.BStr), In] string bsGroupName);
        // MemberDispId: 61
        [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Refresh([In] bool vbOnDemand);
        // MemberDispId: 63
        [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SoftDelete();
        // MemberDispId: 64
        [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void HardDelete();
        // MemberDispId: 65
        [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Save([In] bool bForceUpdate);
    }

    /// <summary>
    /// This coclass interface shares the IRSSChannelImage GUID, so `new CRSSChannelImage()` creates
    /// CRSSChannelImageClass, the type the channel's Image property exchanges.
    /// </summary>
    [ComImport, Guid("76103D8A-C282-4713-A42B-F87483509D8F"), CoClass(typeof(CRSSChannelImageClass))]
    public interface CRSSChannelImage : IRSSChannelImage
    {
    }

    // TypeLibType: 0x1040
    [ComImport, Guid("BB91248E-2876-4314-999D-EAC376A25AE6"), TypeLibType((short) 0x1040)]
    public interface IRSSEnclosure
    {
        /// <summary>
        /// These properties are bound by position like the other ones without a DispId in this
        /// file. RSSEnclosureId has to remain first and CacheObject second.
        /// </summary>
        int RSSEnclosureId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// CacheObject has a getter only, so managed code cannot swap the cache object behind an
        /// enclosure.
        /// </summary>
        ICacheObject CacheObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        // MemberDispId: 45
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Register([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In, MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        // MemberDispId: 46
        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [MarshalAs(UnmanagedType.BStr), In] string bsGroupName);
        // MemberDispId: 61
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3d)]
        void Refresh([In] bool vbOnDemand);
        // MemberDispId: 62
        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void HardDelete();
        // MemberDispId: 64
        [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SoftDelete();
        // MemberDispId: 67
        [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Save([In] bool bForceUpdate);
        // MemberDispId: 69
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x45)]
        void DeleteNotify();
    }

    /// <summary>
    /// This coclass interface keeps the IRSSEnclosure GUID, so `new CRSSEnclosure()` creates
    /// CRSSEnclosureClass. EnclosureByIndex, ItemByIndex and Remove all use this type.
    /// </summary>
    [ComImport, Guid("BB91248E-2876-4314-999D-EAC376A25AE6"), CoClass(typeof(CRSSEnclosureClass))]
    public interface CRSSEnclosure : IRSSEnclosure
    {
    }

    // TypeLibType: 0x1040
    [Guid("B1BBE0D8-A85D-4EFB-86E5-24B04DFEFBAC"), TypeLibType((short) 0x1040), ComImport]
    public interface IRSSEnclosureCollection : IEnumerable
    {
        /// <summary>
        /// Count is read-only under DispId 1. The enumerator below uses the same DispId -4 custom
        /// marshaler as the other collections, so foreach works over enclosures.
        /// </summary>
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        /// <summary>
        /// This default member takes and returns VARIANTs, so the returned object has to be cast by
        /// the caller.
        /// </summary>
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        // MemberDispId: -4
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        new IEnumerator GetEnumerator();
        // MemberDispId: 2
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Add([MarshalAs(UnmanagedType.IDispatch), In] object pObject);
        // MemberDispId: 3
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Register([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [In, MarshalAs(UnmanagedType.BStr)] string bsGroupName);
        // MemberDispId: 4
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void Unregister([In, MarshalAs(UnmanagedType.Interface)] ICacheMgr pCacheMgr, [MarshalAs(UnmanagedType.BStr), In] string bsGroupName);
        // MemberDispId: 5
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void SoftDelete();
        // MemberDispId: 6
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Refresh([In] bool vbOnDemand);
        // MemberDispId: 7
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CRSSEnclosure EnclosureByIndex([In] int nIndex);
        // MemberDispId: 9
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] CRSSEnclosure pEnclosure);
        // MemberDispId: 10
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CRSSEnclosure ItemByIndex([In] int nIndex);
    }

    /// <summary>
    /// This coclass interface has the same GUID as IRSSEnclosureCollection, so `new
    /// CRSSEnclosureCollection()` creates CRSSEnclosureCollectionClass.
    /// </summary>
    [ComImport, Guid("B1BBE0D8-A85D-4EFB-86E5-24B04DFEFBAC"), CoClass(typeof(CRSSEnclosureCollectionClass))]
    public interface CRSSEnclosureCollection : IRSSEnclosureCollection
    {
    }
}
