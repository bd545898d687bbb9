namespace JaltaVex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual COM interface whose DispIds run 4, 6, 8, 10, 12, 13; the gaps are part of the dispatch
    /// contract and must be kept.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("C4F9AE05-6AEE-4FAA-8929-13079424F1B6")]
    [TypeLibTypeAttribute(((short)(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
    public interface ICustomProperty {
        int LongValue { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        string StringValue { [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        // Method accessors for JaltaVex.CCustomProperty
        /// <summary>
        /// SUPPORTS: void SetLongValue ( int newVal )
        /// </summary>
        /// <remarks>
        /// 	Sets the Long value associated with this custom property and saves it to the UDB
/// <para>
/// Sample Call In VB6: Call Property.SetLongValue(-37)
/// </para>
/// <para>
/// REMARKS: 	Sets the Long value associated with this custom property and saves it to the UDB
/// </para>
/// <para>
/// HELPSTRING: 	Sets the Long value associated with this custom property and saves it to the UDB
/// </para>
/// </remarks>
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetLongValue([In] int newVal);
        
        // Method accessors for JaltaVex.CCustomProperty
        /// <summary>
        /// SUPPORTS: void SetStringValue ( BSTR newVal )
        /// </summary>
        /// <remarks>
        /// 	Sets the String value associated with this custom property and saves it to the UDB
/// <para>
/// Sample Call In VB6: Call Property.SetStringValue("-37")
/// </para>
/// <para>
/// REMARKS: 	Sets the String value associated with this custom property and saves it to the UDB
/// </para>
/// <para>
/// HELPSTRING: 	Sets the String value associated with this custom property and saves it to the UDB
/// </para>
/// </remarks>
        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetStringValue([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
        // Method accessors for JaltaVex.CCustomProperty
        /// <summary>
        /// SUPPORTS: void SetDoubleValue ( double newVal )
        /// </summary>
        /// <remarks>
        /// 	Sets the Double value associated with this custom property and saves it to the UDB
/// <para>
/// Sample Call In VB6: Call Property.SetDoubleValue(-37)
/// </para>
/// <para>
/// REMARKS: 	Sets the Double value associated with this custom property and saves it to the UDB
/// </para>
/// <para>
/// HELPSTRING: 	Sets the Double value associated with this custom property and saves it to the UDB
/// </para>
/// </remarks>
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetDoubleValue([In] double newVal);
        
        // Method accessors for JaltaVex.CCustomProperty
        /// <summary>
        /// SUPPORTS: void SetDateValue ( DATE newVal )
        /// </summary>
        /// <remarks>
        /// 	Sets the Date value associated with this custom property and saves it to the UDB
/// <para>
/// Sample Call In VB6: Call Property.SetDateValue(#1/1/99#)
/// </para>
/// <para>
/// REMARKS: 	Sets the Date value associated with this custom property and saves it to the UDB
/// </para>
/// <para>
/// HELPSTRING: 	Sets the Date value associated with this custom property and saves it to the UDB
/// </para>
/// </remarks>
        [DispId(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetDateValue([In] DateTime newVal);
        
        // Method accessors for JaltaVex.CCustomProperty
        /// <summary>
        /// SUPPORTS: void Save ( bool bForceUpdate )
        /// </summary>
        /// <remarks>
        /// 	Saves the Object's attributes to the UDB.
/// <para>
/// Sample Call In VB6: Call Property.Save
/// </para>
/// <para>
/// REMARKS: 	Saves the Object's attributes to the UDB.
/// </para>
/// <para>
/// HELPSTRING: 	Saves the Object's attributes to the UDB.
/// </para>
/// </remarks>
        [DispId(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Save([In] bool bForceUpdate);
        
        // Method accessors for JaltaVex.CCustomProperty
        /// <summary>
        /// SUPPORTS: void HardDelete (  )
        /// </summary>
        /// <remarks>
        /// 	Removes all traces of the Object from the UDB.
/// <para>
/// Sample Call In VB6: Call Obj.HardDelete
/// </para>
/// <para>
/// REMARKS: 	Removes all traces of the Object from the UDB.
/// </para>
/// <para>
/// HELPSTRING: 	Removes all traces of the Object from the UDB.
/// </para>
/// </remarks>
        [DispId(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void HardDelete();
    }

    [ComImportAttribute()]
    [GuidAttribute("C4F9AE05-6AEE-4FAA-8929-13079424F1B6")]
    [CoClassAttribute(typeof(CCustomPropertyClass))]
    public interface CCustomProperty : ICustomProperty {
    }
}
