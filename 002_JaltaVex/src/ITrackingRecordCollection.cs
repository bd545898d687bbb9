/*
 * Declares a dual COM collection of tracking records that foreach can walk, with add, remove, a
 * Find by Int32 key and two index lookups. CTrackingRecordCollection repeats its Guid without
 * adding members.
 */
namespace JaltaVex {
  using System;
  using System.Collections;
  using System.Runtime.InteropServices;

#pragma warning disable 108
  [ComImport,
  Guid("85C46142-E030-4E88-9290-C83FD80CA3E7"),
  TypeLibType((short)4160)]
  public interface ITrackingRecordCollection :  IEnumerable
#pragma warning restore 108
  {
    /// <summary>
    /// DispId -4 marks the enumerator, and the custom marshaler turns the native IEnumVARIANT into
    /// an IEnumerator. Its CustomMarshalers assembly is named here, so it must load at run time.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler,MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    IEnumerator GetEnumerator();

    /// <summary>
    /// Add accepts any object that can be exposed as IDispatch, while Remove and the lookups below
    /// are typed as CTrackingRecord.
    /// </summary>
    [DispId(2)]
    void Add([In, MarshalAs(UnmanagedType.IDispatch)]  object pObject);

    [DispId(3)]
    void Remove([In, MarshalAs(UnmanagedType.Interface)]  CTrackingRecord pRecord);

    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Interface)] CTrackingRecord Find([In]  Int32 key);

    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)] CTrackingRecord TrackingRecordByIndex([In]  Int32 Index);

    [DispId(6)]
    [return: MarshalAs(UnmanagedType.Interface)] CTrackingRecord ItemByIndex([In]  Int32 Index);
  } // ITrackingRecordCollection

  [ComImport,
  Guid("85C46142-E030-4E88-9290-C83FD80CA3E7")]
  public interface CTrackingRecordCollection : ITrackingRecordCollection
  {
  } // CTrackingRecordCollection

} // JaltaVex
