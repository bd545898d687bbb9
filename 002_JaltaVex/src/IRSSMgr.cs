/*
 * Declares the .NET view of a dual COM interface over a feed manager, so managed code can call the
 * native object through its vtable or through IDispatch. Callers get feeds, channels, items and
 * enclosures as CRSS* interface objects or look them up by Int32 id, then pass those objects back
 * in to save, refresh, delete or unsubscribe them. CRSSMgr joins these members with
 * _IRSSMgrEvents_Event so one reference serves both.
 */
namespace JaltaVex {
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// TypeLibType 4160 is FDual (64) plus FDispatchable (4096). With no InterfaceType attribute the
  /// runtime treats the interface as dual, so the member order here must match the native vtable:
  /// moving, adding or removing a member shifts every later slot, and calls then land on the wrong
  /// native method.
  /// </summary>
  [ComImport,
  Guid("A83D21DE-EAB9-4B3B-B687-D431F617ED17"),
  TypeLibType((short)4160)]
  public interface IRSSMgr
  {
    /// <summary>
    /// These four properties carry no DispId, so late-bound access must find them by name, while
    /// vtable calls reach them by position like every other member.
    /// </summary>
    CCustomPropertyCollection CustomProperties {
       [return: MarshalAs(UnmanagedType.Interface)] get;
    } // CustomProperties

    CRSSFeedCollection Feeds {
       [return: MarshalAs(UnmanagedType.Interface)] get;
    } // Feeds

    /// <summary>
    /// The getter comes before the setter because each accessor takes its own vtable slot in
    /// declared order, and BStr converts between .NET strings and COM BSTRs both ways.
    /// </summary>
    string ScreenName {
       [return: MarshalAs(UnmanagedType.BStr)] get;
       [param: In, MarshalAs(UnmanagedType.BStr)] set;
    } // ScreenName

    string ScreenNameId {
       [return: MarshalAs(UnmanagedType.BStr)] get;
       [param: In, MarshalAs(UnmanagedType.BStr)] set;
    } // ScreenNameId

    /// <summary>
    /// The bool has no MarshalAs, and on a COM interface the default marshals it as VARIANT_BOOL,
    /// so true crosses as -1 and false as 0.
    /// </summary>
    [DispId(1)]
    [return: MarshalAs(UnmanagedType.Interface)] CRSSFeed CreateFeed([In, MarshalAs(UnmanagedType.BStr)]  string bsUrl,[In, MarshalAs(UnmanagedType.BStr)]  string bsDefaultPath,[In]  bool vbKeepFeed);

    [DispId(2)]
    void SaveFeed([In, MarshalAs(UnmanagedType.Interface)]  CRSSFeed ppVal);

    [DispId(3)]
    void HardDeleteFeed([In, MarshalAs(UnmanagedType.Interface)]  CRSSFeed ppVal);

    /// <summary>
    /// The callback crosses as IDispatch, so the object passed in must be exposable that way; the
    /// result is a plain Int32, the same type that ScriptingUnadvise takes as lCookie.
    /// </summary>
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.I4)] Int32 ScriptingAdvise([In, MarshalAs(UnmanagedType.IDispatch)]  object pJavascriptCallbackObject,[In, MarshalAs(UnmanagedType.BStr)]  string bsEventType);

    [DispId(5)]
    void ScriptingUnadvise([In]  Int32 lCookie);

    [DispId(6)]
    void Save([In]  bool bForceUpdate);

    [DispId(7)]
    void RefreshFeed([In, MarshalAs(UnmanagedType.Interface)]  CRSSFeed pVal,[In]  bool vbOnDemand);

    /// <summary>
    /// DispIds jump from 7 to 0x0B here and from 0x0F to 0x13 below. Gaps do not matter for vtable
    /// calls, which follow declaration order, but late-bound callers must use these exact ids.
    /// </summary>
    [DispId(0x000B)]
    [return: MarshalAs(UnmanagedType.Interface)] CRSSChannel get_Channel([In]  Int32 lId);

    /// <summary>
    /// The get_ names are plain methods, not properties, so every call passes the filter, the sort
    /// property name and the sort direction again.
    /// </summary>
    [DispId(0x000C)]
    [return: MarshalAs(UnmanagedType.Interface)] CRSSChannelCollection get_Channels([In]  Int32 lFilter,[In]  Int32 nItemFilter,[In, MarshalAs(UnmanagedType.BStr)]  string bsSortProperty,[In]  Int32 lSortDirection);

    [DispId(0x000D)]
    [return: MarshalAs(UnmanagedType.Interface)] CRSSChannelCollection get_ChannelItems([In]  Int32 lFilter,[In, MarshalAs(UnmanagedType.BStr)]  string bsSortProperty,[In]  Int32 lSortDirection);

    [DispId(0x000E)]
    [return: MarshalAs(UnmanagedType.Interface)] CRSSItem get_Item([In]  Int32 lItemId);

    [DispId(0x000F)]
    [return: MarshalAs(UnmanagedType.Interface)] CRSSEnclosure get_Enclosure([In]  Int32 lEnclosureId);

    [DispId(0x0013)]
    void AddItemNotify([In, MarshalAs(UnmanagedType.Interface)]  CRSSChannel pChannel,[In, MarshalAs(UnmanagedType.Interface)]  CRSSItem pItem);

    [DispId(0x0014)]
    void RemoveItemNotify([In, MarshalAs(UnmanagedType.Interface)]  CRSSChannel pChannel,[In, MarshalAs(UnmanagedType.Interface)]  CRSSItem pItem);

    [DispId(0x0015)]
    void RegisterMediaCenterAddIn([In, MarshalAs(UnmanagedType.BStr)]  string bsApplicationId,[In]  Int32 nProcessId);

    [DispId(0x0016)]
    void PlayItem([In]  Int32 nItemId);

    [DispId(0x0017)]
    void PlayChannel([In]  Int32 nChannelId);

    /// <summary>
    /// The eleven arguments are positional across COM: eight BSTR strings and three VARIANT_BOOL
    /// flags in exactly this order. Swapping two strings still compiles but sends the wrong values.
    /// </summary>
    [DispId(0x0018)]
    [return: MarshalAs(UnmanagedType.Interface)] CRSSFeed SubscribeFeed([In, MarshalAs(UnmanagedType.BStr)]  string bsChannelTitle,[In, MarshalAs(UnmanagedType.BStr)]  string bsUrl,[In, MarshalAs(UnmanagedType.BStr)]  string bsServiceUUID,[In]  bool vbIsPreview,[In]  bool vbOnChannelMenu,[In]  bool vbDownloadsDisableable,[In, MarshalAs(UnmanagedType.BStr)]  string bsAdService,[In, MarshalAs(UnmanagedType.BStr)]  string bsChannelImage,[In, MarshalAs(UnmanagedType.BStr)]  string bsChannelFormat,[In, MarshalAs(UnmanagedType.BStr)]  string bsProgram,[In, MarshalAs(UnmanagedType.BStr)]  string bsTalriTorCategory);

    [DispId(0x0019)]
    void UnsubscribeFeed([In, MarshalAs(UnmanagedType.Interface)]  CRSSFeed pFeed);

    [DispId(0x001A)]
    [return: MarshalAs(UnmanagedType.I4)] Int32 OpenPlaybackRecord([In]  Int32 TrackedObjectTypeId,[In]  Int32 ViewType,[In, MarshalAs(UnmanagedType.BStr)]  string TrackedObjectUuid,[In, MarshalAs(UnmanagedType.BStr)]  string PlayingChannelUuid,[In, MarshalAs(UnmanagedType.BStr)]  string UserAgent,[In]  Int32 UpdateInterval,[In]  Int32 UpdateTimeout);

    [DispId(0x001B)]
    void UpdatePlaybackRecord([In]  Int32 recordHandle,[In]  Int32 updateType);

    [DispId(0x001C)]
    void ClosePlaybackRecord([In]  Int32 recordHandle);

    [DispId(0x001D)]
    [return: MarshalAs(UnmanagedType.I4)] Int32 ClassifyVideo([In, MarshalAs(UnmanagedType.BStr)]  string bsMime);

    /// <summary>
    /// Both classify methods take a MIME string. ClassifyVideo returns an Int32, and
    /// ClassifyVideoEx returns a BSTR, which the marshaler turns into a .NET string.
    /// </summary>
    [DispId(0x001E)]
    [return: MarshalAs(UnmanagedType.BStr)] string ClassifyVideoEx([In, MarshalAs(UnmanagedType.BStr)]  string bsMime);

    /// <summary>
    /// Without PreserveSig, a failing HRESULT from any method here surfaces as a COMException
    /// rather than a return value, and this one returns nothing else.
    /// </summary>
    [DispId(0x0024)]
    void FlushTrackingQueues();
  } // IRSSMgr

  /// <summary>
  /// The manager's coclass interface, with the events of its source interface. No class for it is
  /// imported here, so it names no CoClass.
  /// </summary>
  [ComImport,
  Guid("A83D21DE-EAB9-4B3B-B687-D431F617ED17")]
  public interface CRSSMgr : IRSSMgr, _IRSSMgrEvents_Event
  {
  } // CRSSMgr

} // JaltaVex
