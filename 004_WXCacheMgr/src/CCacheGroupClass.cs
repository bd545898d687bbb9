/*
 * Binds a COM coclass, identified by the GUID below, to a .NET class so managed code can create it
 * with new and call it like an ordinary object. Every method and property accessor is extern with
 * a runtime-supplied body, so each call is forwarded to the underlying COM object rather than
 * running managed code. Members are reached only through the interfaces the class implements. The
 * DispId on each member is the number a late-bound IDispatch caller uses to reach it. Cache
 * objects cross as COM interface pointers, strings as BSTRs, and sizes as doubles.
 */
namespace WXCacheMgr {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// ComImport with the Guid makes new CCacheGroupClass() ask COM to create the coclass with that
    /// class id. FCanCreate marks it creatable, and ClassInterfaceType.None means no class
    /// interface is generated, so callers go through ICacheGroup or CCacheGroup.
    /// </summary>
    [ComImport()]
    [Guid("9CF59D2C-F26D-4DFF-999F-D423DB8593DD")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CCacheGroupClass : ICacheGroup, CCacheGroup {
        
        /// <summary>
        /// The argument is marshaled as a COM interface pointer, so the caller must pass something
        /// implementing CCacheObject; UnregisterObject below takes the same kind of argument.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RegisterObject([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pObject);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UnregisterObject([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pObject);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In] bool bForceUpdate);
        
        /// <summary>
        /// The result is a COM interface pointer that the caller receives wrapped as CCacheObject.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CCacheObject CreateObject();
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ManageDiskSpace();
        
        /// <summary>
        /// Unlike the other methods here, the count comes back through the out parameter pnCount,
        /// which the runtime fills from the COM call's output argument; the two enum arguments pass
        /// as plain values.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ObjectCount([In] ObjectStatus enumStatus, [In] RefreshType enumRT, out int pnCount);
        
        /// <summary>
        /// The length is a double, as are the disk-space properties below, so sizes beyond the int
        /// range pass without truncation.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MakeRoom([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pCacheObject, [In] double dfContentLength);
        
        /// <summary>
        /// The getter and setter carry the same DispId as the property, so late-bound callers see
        /// one id for both reading and writing.
        /// </summary>
        [DispId(1)]
        public virtual extern int CacheGroupId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1)] [param: In] set; }
        
        [DispId(2)]
        public virtual extern GroupPriority Priority { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(2)] [param: In] set; }
        
        [DispId(5)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispId(6)]
        public virtual extern string PathName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Only a getter is declared, so assigning this property does not compile.
        /// </summary>
        [DispId(14)]
        public virtual extern string ExpandedLocalPathName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        /// <summary>
        /// Read-only; the collection arrives as a COM interface pointer wrapped as
        /// CCacheObjectCollection.
        /// </summary>
        [DispId(11)]
        public virtual extern CCacheObjectCollection Objects { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// Read-only, unlike MaxDiskSpace and MinDiskSpace below, which can also be set.
        /// </summary>
        [DispId(15)]
        public virtual extern double DiskSpaceUsed { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(15)] get; }
        
        [DispId(18)]
        public virtual extern double MaxDiskSpace { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(18)] [param: In] set; }
        
        [DispId(19)]
        public virtual extern double MinDiskSpace { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(19)] [param: In] set; }
        
        [DispId(25)]
        public virtual extern int RoundRobin { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(25)] [param: In] set; }
        
        [DispId(26)]
        public virtual extern bool DownloadsDisabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(26)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(26)] [param: In] set; }
        
        [DispId(27)]
        public virtual extern double BytesTransferred { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(27)] [param: In] set; }
        
        [DispId(28)]
        public virtual extern bool DownloadsDisableable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(28)] [param: In] set; }
    }
}
