/*
 * Binds a COM collection coclass of cache groups to a .NET class, forwarding every member to the
 * COM object through runtime-supplied extern bodies. It also implements IEnumerable, so foreach
 * walks the COM object's enumerator, and a default indexer fetches items by a variant index.
 */
namespace WXCacheMgr {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;

    [ComImport()]
    [Guid("817D8651-6977-43A9-9ABD-4384CAB9D2A7")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CCacheGroupCollectionClass : ICacheGroupCollection, CCacheGroupCollection, IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard new-enum member id; the custom marshaler wraps the returned
        /// COM IEnumVARIANT as a .NET IEnumerator, which is what lets foreach work.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] CCacheGroup pObject);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] CCacheGroup pObject);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CCacheGroup GroupByIndex([In] int Index);
        
        /// <summary>
        /// SpecialName marks this as a property accessor taking two arguments, so it acts as a
        /// parameterized property. It returns the count directly, instead of through an out
        /// parameter as the group's ObjectCount does.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        public virtual extern int get_ObjectCount([In] ObjectStatus enumStatus, [In] RefreshType enumRT);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MakeCopy([In, MarshalAs(UnmanagedType.Interface)] CCacheGroupCollection pCopy);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RefreshMoreRoundRobins([In] int nMaxRoundRobins);
        
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1)] get; }
        
        /// <summary>
        /// DispId 0 makes this the default member. The index travels as a VARIANT, so callers may
        /// pass any value the COM object accepts, and the result comes back as an object that must
        /// be cast.
        /// </summary>
        [DispId(0)]
        public virtual extern object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }
    }
}
