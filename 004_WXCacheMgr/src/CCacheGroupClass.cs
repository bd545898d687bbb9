namespace WXCacheMgr {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Managed view of the native cache group class. Each extern call is routed to the component by
    /// its DispId, so changing an id breaks dispatch.
    /// </summary>
    [ComImport()]
    [Guid("9CF59D2C-F26D-4DFF-999F-D423DB8593DD")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CCacheGroupClass : ICacheGroup, CCacheGroup {
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RegisterObject([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pObject);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UnregisterObject([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pObject);
        
        /// <summary>
        /// Saves the group through the component. bForceUpdate is handed over as given.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In] bool bForceUpdate);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CCacheObject CreateObject();
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ManageDiskSpace();
        
        /// <summary>
        /// The count comes back through pnCount, not a return value. It is filtered by status and
        /// refresh type.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ObjectCount([In] ObjectStatus enumStatus, [In] RefreshType enumRT, out int pnCount);
        
        /// <summary>
        /// Asks the component to make room for dfContentLength in relation to pCacheObject. The
        /// length is a double, so it can exceed int range.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MakeRoom([In, MarshalAs(UnmanagedType.Interface)] CCacheObject pCacheObject, [In] double dfContentLength);
    }
}
