namespace JaltaVex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;

    /// <summary>
    /// Dual COM collection enumerated through DispId -4; the gaps before DispId 4 must match the
    /// type library.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("DA7680A8-141E-4981-81E1-48F9679070E4")]
    [TypeLibTypeAttribute(((short)(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
    public interface ICustomPropertyCollection : IEnumerable {
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        // Method accessors for JaltaVex.CCustomPropertyCollection._NewEnum
        /// <summary>
        /// SUPPORTS: IEnumVARIANT _NewEnum [out, retval]
        /// </summary>
        [DispId(-4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        
        // Method accessors for JaltaVex.CCustomPropertyCollection
        /// <summary>
        /// SUPPORTS: void RemoveByName ( BSTR bsName )
        /// </summary>
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void RemoveByName([In, MarshalAs(UnmanagedType.BStr)] string bsName);
        
        // Method accessors for JaltaVex.CCustomPropertyCollection
        /// <summary>
        /// SUPPORTS: void Add ( CCustomProperty* pObject )
        /// </summary>
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] CCustomProperty pObject);
        
        // Method accessors for JaltaVex.CCustomPropertyCollection
        /// <summary>
        /// SUPPORTS: CCustomProperty* CustomPropertyByIndex ( int nIndex )
        /// </summary>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        CCustomProperty CustomPropertyByIndex([In] int nIndex);
        
        // Method accessors for JaltaVex.CCustomPropertyCollection
        /// <summary>
        /// SUPPORTS: void Remove ( CCustomProperty* pObject )
        /// </summary>
        [DispId(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] CCustomProperty pObject);
        
        // Method accessors for JaltaVex.CCustomPropertyCollection
        /// <summary>
        /// SUPPORTS: VARIANT_BOOL PropertyExists ( BSTR bsName )
        /// </summary>
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool PropertyExists([In, MarshalAs(UnmanagedType.BStr)] string bsName);
        
        // Method accessors for JaltaVex.CCustomPropertyCollection
        /// <summary>
        /// SUPPORTS: CCustomProperty* ItemByIndex ( int nIndex )
        /// </summary>
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        CCustomProperty ItemByIndex([In] int nIndex);
    }

    [ComImportAttribute()]
    [GuidAttribute("DA7680A8-141E-4981-81E1-48F9679070E4")]
    [CoClassAttribute(typeof(CCustomPropertyCollectionClass))]
    public interface CCustomPropertyCollection : ICustomPropertyCollection {
    }
}
