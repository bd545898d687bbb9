/*
 * Declares two COM interfaces for use from .NET: one for a single cache group, covering its
 * settings, registered objects and disk-space figures, and one for a collection of such groups.
 * Both are dual interfaces, so calls can bind through the vtable or by the dispatch IDs given on
 * each member. The member order in each interface sets the vtable slots, so reordering or
 * inserting members changes which native slot a call reaches.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace JaltaVex
{
    /// <summary>
    /// The GUID must match the native interface identifier, because the runtime callable wrapper
    /// uses it in QueryInterface to obtain this interface.
    /// </summary>
    [ComImport]
    [Guid("1D85B687-E9E6-4AFE-AC9E-9FA979193E5E")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICacheGroup
    {
        /// <summary>
        /// Each DispId must match the number the native type library assigns, since late-bound
        /// calls through IDispatch reach members by these numbers, not by name.
        /// </summary>
        [DispId(0x1)]
        int CacheGroupId { get; set; }
        [DispId(0x2)]
        GroupPriority Priority { get; set; }
        [DispId(0x3)]
        void RegisterObject([In, MarshalAs(UnmanagedType.Interface)] ICacheObject pObject);
        [DispId(0x4)]
        void UnregisterObject([In, MarshalAs(UnmanagedType.Interface)] ICacheObject pObject);
        [DispId(0x5)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6)]
        string PathName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0xe)]
        string ExpandedLocalPathName { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x8)]
        void Save([In] bool bForceUpdate);
        [DispId(0xa)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICacheObject CreateObject();
        [DispId(0xb)]
        ICacheObjectCollection Objects { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xf)]
        double DiskSpaceUsed { get; }
        [DispId(0x12)]
        double MaxDiskSpace { get; set; }
        [DispId(0x13)]
        double MinDiskSpace { get; set; }
        [DispId(0x15)]
        void ManageDiskSpace();
        /// <summary>
        /// The count comes back through an out parameter, whereas the collection's get_ObjectCount
        /// returns it directly.
        /// </summary>
        [DispId(0x17)]
        void ObjectCount([In] ObjectStatus enumStatus, [In] RefreshType enumRT, out int pnCount);
        [DispId(0x18)]
        void MakeRoom([In, MarshalAs(UnmanagedType.Interface)] ICacheObject pCacheObject, [In] double dfContentLength);
        [DispId(0x19)]
        int RoundRobin { get; set; }
        [DispId(0x1a)]
        bool DownloadsDisabled { get; set; }
        [DispId(0x1b)]
        double BytesTransferred { get; set; }
        [DispId(0x1c)]
        bool DownloadsDisableable { get; set; }
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("DCBFECAF-145D-4FC3-98CF-D002867F0D09")]
    public interface ICacheGroupCollection : System.Collections.IEnumerable
    {
        [DispId(0x1)]
        int Count { get; }

        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the collection
        /// directly; both index and result are VARIANTs, so the result comes back as object and the
        /// caller must cast it.
        /// </summary>
        [DispId(0x0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [return: MarshalAs(UnmanagedType.Struct)] get; }

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM; the custom marshaler wraps the native IEnumVARIANT as a
        /// managed IEnumerator, which lets foreach walk the collection.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(0x2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] ICacheGroup pObject);
        [DispId(0x3)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] ICacheGroup pObject);
        [DispId(0x4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICacheGroup GroupByIndex([In] int Index);
        /// <summary>
        /// SpecialName with the get_ prefix marks this as a parameterized property getter on the
        /// COM side, while C# sees a plain method taking both filters.
        /// </summary>
        [DispId(0x6), SpecialName]
        int get_ObjectCount([In] ObjectStatus enumStatus, [In] RefreshType enumRT);
        [DispId(0x7)]
        void MakeCopy([In, MarshalAs(UnmanagedType.Interface)] ICacheGroupCollection pCopy);
        [DispId(0x8)]
        void RefreshMoreRoundRobins([In] int nMaxRoundRobins);
    }
}
