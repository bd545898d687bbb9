/*
 * Declares a dual COM collection of tasks with a count, a VARIANT-keyed default indexer,
 * enumeration, add, remove and TaskByIndex, plus WaitForAll, which takes a TaskState and a UInt32
 * timeout.
 */
namespace JaltaVex {
  using System;
  using System.Collections;
  using System.Runtime.InteropServices;

#pragma warning disable 108
  [ComImport,
  Guid("FF29585F-3989-4C91-9A39-1FB04D3D4D04"),
  TypeLibType((short)4160)]
  public interface ITaskCollection :  IEnumerable
#pragma warning restore 108
  {
    [DispId(1)]
    Int32 Count {
       [DispId(1)]
       get;
    } // Count

    /// <summary>
    /// DispId 0 makes this the default member for late-bound callers. Both the index and the result
    /// are VARIANTs.
    /// </summary>
    [DispId(0)]
    object this[[In, MarshalAs(UnmanagedType.Struct)]  object Index] {
       [DispId(0)]
       [return: MarshalAs(UnmanagedType.Struct)] get;
    } // Item

    /// <summary>
    /// DispId -4 marks the enumerator, and the custom marshaler wraps the native IEnumVARIANT as an
    /// IEnumerator, so foreach works.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler,MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    IEnumerator GetEnumerator();

    [DispId(2)]
    void Add([In, MarshalAs(UnmanagedType.IDispatch)]  object pObject);

    [DispId(3)]
    void WaitForAll([In]  TaskState enumState,[In]  UInt32 dwTimeOut);

    [DispId(4)]
    void Remove([In, MarshalAs(UnmanagedType.Interface)]  ITask pObject);

    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)] ITask TaskByIndex([In]  Int32 Index);
  } // ITaskCollection

} // JaltaVex
