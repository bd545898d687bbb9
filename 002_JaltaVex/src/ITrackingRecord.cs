/*
 * Declares a dual COM interface for a tracking record with playtime and status updates, save and
 * delete. CTrackingRecord repeats its Guid without adding members.
 */
namespace JaltaVex {
  using System;
  using System.Runtime.InteropServices;

#pragma warning disable 108
  [ComImport,
  Guid("05CC651D-BAAB-4656-B28C-AF81C9A734A3"),
  TypeLibType((short)4160)]
  public interface ITrackingRecord
#pragma warning restore 108
  {
    [DispId(12)]
    void UpdatePlaytime([In]  Int32 updateType);

    [DispId(13)]
    void UpdateStatus();

    [DispId(14)]
    void Save();

    [DispId(15)]
    void Delete();
  } // ITrackingRecord

  [ComImport,
  Guid("05CC651D-BAAB-4656-B28C-AF81C9A734A3")]
  public interface CTrackingRecord : ITrackingRecord
  {
  } // CTrackingRecord

} // JaltaVex
