namespace JaltaVex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;

    /// <summary>
    /// Dual COM collection; deriving from IEnumerable lets foreach use the DISPID_NEWENUM member
    /// declared below.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("D97ADE5E-769B-4C10-A53F-84DDCCD97AA1")]
    [TypeLibTypeAttribute(((short)(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
    public interface ICacheObjectCollection : IEnumerable {

        /// <summary>
        /// Count is a 32-bit int.
        /// </summary>
        [DispId(1)]
        int Count {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// DispId 0 makes this the default member, so the VB6 form coll(x) resolves here; the index
        /// crosses as a VARIANT and the result comes back as a VARIANT, which callers must cast.
        /// </summary>
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] {
            // The result is marshalled as a VARIANT, so C# callers receive an object and must cast
            // it to ICacheObject.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(0)]
            get;
        }
        
        // Method accessors for WXCacheMgr.CCacheObjectCollection._NewEnum
        /// <summary>
        /// SUPPORTS: IEnumVARIANT _NewEnum [out, retval]
        /// </summary>
        [DispId(-4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        
        // Method accessors for WXCacheMgr.CCacheObjectCollection
        /// <summary>
        /// SUPPORTS: void Add ( ICacheObject* pObject )
        /// </summary>
        /// <remarks>
        /// 	Adds an item to a collection
/// <para>
/// Sample Call In VB6: Object.Add object
/// </para>
/// <para>
/// REMARKS: 	adds an item to a collection
/// </para>
/// <para>
/// HELPSTRING: 	Adds an item to a collection
/// </para>
/// </remarks>
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] ICacheObject pObject);
        
        // Method accessors for WXCacheMgr.CCacheObjectCollection
        /// <summary>
        /// SUPPORTS: void Remove ( ICacheObject* pObject )
        /// </summary>
        /// <remarks>
        /// 	Removes the item from the collection
/// <para>
/// Sample Call In VB6: Object.Remove object
/// </para>
/// <para>
/// REMARKS: 	Removes the item from the collection
/// </para>
/// <para>
/// HELPSTRING: 	Removes the item from the collection
/// </para>
/// </remarks>
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] ICacheObject pObject);
        
        // Method accessors for WXCacheMgr.CCacheObjectCollection
        /// <summary>
        /// SUPPORTS: void Sort ( BSTR bsPropertyName )
        /// </summary>
        /// <remarks>
        /// 	Sorts the collection in place by the property specified by the caller.
/// <para>
/// Sample Call In VB6: Object.Sort bsPropertyName
/// </para>
/// <para>
/// REMARKS: 	Sorts the collection in place by the property specified by the caller.
/// </para>
/// <para>
/// HELPSTRING: 	Sorts the collection in place by the property specified by the caller.
/// </para>
/// </remarks>
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Sort([In, MarshalAs(UnmanagedType.BStr)] string bsPropertyName);
        
        // Method accessors for WXCacheMgr.CCacheObjectCollection
        /// <summary>
        /// SUPPORTS: ICacheObject* GetNewest ( ObjectStatus enumStatus , VARIANT_BOOL bIsNotInBlackOut )
        /// </summary>
        /// <remarks>
        /// 	Returns the most recent revision of the target object based on the status.
/// <para>
/// Sample Call In VB6: Set Object = GetNewest(status, isnotinblackout)
/// </para>
/// <para>
/// REMARKS: 	Returns the most recent revision of the target object based on the status.
/// </para>
/// <para>
/// HELPSTRING: 	Returns the most recent revision of the target object based on the status.
/// </para>
/// </remarks>
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICacheObject GetNewest([In] ObjectStatus enumStatus, [In] bool bIsNotInBlackOut);
        
        // Method accessors for WXCacheMgr.CCacheObjectCollection
        /// <summary>
        /// SUPPORTS: ICacheObject* GetOldest ( ObjectStatus enumStatus )
        /// </summary>
        /// <remarks>
        /// 	Returns the oldest revision of the target object based on the status.
/// <para>
/// Sample Call In VB6: Set Object = GetOldest(status)
/// </para>
/// <para>
/// REMARKS: 	Returns the oldest revision of the target object based on the status.
/// </para>
/// <para>
/// HELPSTRING: 	Returns the oldest revision of the target object based on the status.
/// </para>
/// </remarks>
        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICacheObject GetOldest([In] ObjectStatus enumStatus);
        
        /// <summary>
        /// Read-only total disk use across the collection, as a double for the same range reasons
        /// as the per-object value.
        /// </summary>
        [DispId(7)]
        double DiskSpaceUsed {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        // Method accessors for WXCacheMgr.CCacheObjectCollection
        /// <summary>
        /// SUPPORTS: ICacheObject* ObjectByIndex ( int Index )
        /// </summary>
        /// <remarks>
        /// 	Returns an object from the collection based on the provided index.
/// <para>
/// Sample Call In VB6: Set Object = ObjectByIndex(index)
/// </para>
/// <para>
/// REMARKS: 	Returns an object from the collection based on the provided index.
/// </para>
/// <para>
/// HELPSTRING: 	Returns an object from the collection based on the provided index.
/// </para>
/// </remarks>
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICacheObject ObjectByIndex([In] int Index);
        
        // Method accessors for WXCacheMgr.CCacheObjectCollection
        /// <summary>
        /// SUPPORTS: ICacheObject* GetNewestEx ( ObjectStatus enumStatus , VARIANT_BOOL bIsNotInBlackOut , BSTR bsSortBy )
        /// </summary>
        [DispId(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICacheObject GetNewestEx([In] ObjectStatus enumStatus, [In] bool bIsNotInBlackOut, [In, MarshalAs(UnmanagedType.BStr)] string bsSortBy);
        
        // Method accessors for WXCacheMgr.CCacheObjectCollection
        /// <summary>
        /// SUPPORTS: void ObjectCount ( ObjectStatus enumTargetStatus , RefreshType enumTargetRT , int* pnCount )
        /// </summary>
        [DispId(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ObjectCount([In] ObjectStatus enumTargetStatus, [In] RefreshType enumTargetRT, out int pnCount);
        
        // Method accessors for WXCacheMgr.CCacheObjectCollection
        /// <summary>
        /// SUPPORTS: void MakeCopy ( ICacheObjectCollection* pCopy )
        /// </summary>
        [DispId(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void MakeCopy([In, MarshalAs(UnmanagedType.Interface)] ICacheObjectCollection pCopy);
        
        // Method accessors for WXCacheMgr.CCacheObjectCollection
        /// <summary>
        /// SUPPORTS: void DownloadOne (  )
        /// </summary>
        [DispId(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void DownloadOne();
    }
}
