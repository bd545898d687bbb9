/*
 * Declares the COM interop surface of a feed manager: enumerations whose integer values cross the
 * COM boundary, dispatch-only source interfaces that the server calls back through DispIds, and
 * delegate and event interface types that let .NET code handle those callbacks. A callback goes
 * from the server to a source interface method chosen by its DispId, such as those on
 * _IRSSMgrEvents, and then to the delegate of the same name on the matching _Event interface.
 * ComEventInterface links each _Event interface to its source interface and to a provider type,
 * which the runtime uses to add and remove handlers. Enum members travel as plain integers, so
 * their numeric values, not their names, must agree with the server.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace JaltaVex
{
 /// <summary>
 /// Members take implicit values 0 through 6 in declaration order, so statusUnknown is 0 and
 /// statusPostProcessing is 6; inserting or reordering a member shifts every later value.
 /// </summary>
 [Guid("3EB3F380-AF8E-4E80-8A27-B682CDEE93ED")]
 public enum ObjectStatus
 {
  statusUnknown,
  statusNotAvailable,
  statusAvailable,
  statusDownloading,
  statusDeleted,
  statusFileNotFound,
  statusPostProcessing,
 }

 /// <summary>
 /// refreshUnknown is 0 and the explicit 2 skips 1, so refreshRoundRobin is 3 and refreshStreaming
 /// is 4; casting 1 to this type gives a value with no name.
 /// </summary>
 [Guid("1706E7C2-B3FE-4639-8AFE-D300C8A1850B")]
 public enum RefreshType
 {
  refreshUnknown,
  refreshPeriodic = 2,
  refreshRoundRobin,
  refreshStreaming,
 }

 /// <summary>
 /// Implicit values run from eventNone at 0 to eventTaskExited at 7.
 /// </summary>
 [Guid("E35DEA6B-D7D7-49EF-BDE0-B7F08B3AEE83")]
 public enum TaskEvent
 {
  eventNone,
  eventWindowsMsg,
  eventPause,
  eventResume,
  eventSuspend,
  eventStop,
  eventTimeOut,
  eventTaskExited,
 }

 /// <summary>
 /// Implicit values 0 to 2; resultNone is the zero default of an unset field.
 /// </summary>
 [Guid("260F9456-5853-42F1-A5F0-DD88377A487D")]
 public enum TaskResult
 {
  resultNone,
  resultDeleteTask,
  resultTaskSuspended,
 }

 /// <summary>
 /// Implicit values 0 to 5, with stateCrashed last at 5.
 /// </summary>
 [Guid("B02EC201-886D-4ED1-8955-BA52D3204A64")]
 public enum TaskState
 {
  stateNone,
  stateRunning,
  statePaused,
  stateSuspended,
  stateStopped,
  stateCrashed,
 }

 /// <summary>
 /// trsOpened is 0, so a default TrackingRecordStatus reads as opened.
 /// </summary>
 [Guid("BFBD7375-1F12-4EE1-8C5E-A60BF985239B")]
 public enum TrackingRecordStatus
 {
  trsOpened,
  trsClosed,
  trsTimedOut,
 }

 /// <summary>
 /// Implicit values 0 to 2 in declaration order.
 /// </summary>
 [Guid("F561EFEC-36D0-43D0-A7DF-F0199BCCD5D3")]
 public enum TrackingRecordType
 {
  trtInternalPlaybackData,
  trtExternalPlaybackData,
  trtEnclosureDownloadData,
 }

 /// <summary>
 /// Because the interface is InterfaceIsIDispatch, callbacks arrive through IDispatch::Invoke, and
 /// each method is matched by its DispId rather than its position. DefaultMember names the DispId 0
 /// method.
 /// </summary>
 [ComImport]
 [TypeLibType(TypeLibTypeFlags.FDispatchable)]
 [DefaultMember("OnCacheObjectUpdateStarted")]
 [Guid("1007EF4E-1A01-4C23-9C37-C1EAA223473A")]
 [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
 public interface _IRSSMgrCacheMgrEvents
 {
  [DispId(0)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnCacheObjectUpdateStarted([In, MarshalAs(UnmanagedType.IDispatch)] object pCacheObject);

  [DispId(1)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnCacheObjectUpdated([In, MarshalAs(UnmanagedType.IDispatch)] object pCacheObject);

  [DispId(2)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnCacheObjectUpdateCancelled([In, MarshalAs(UnmanagedType.IDispatch)] object pCacheObject);

  /// <summary>
  /// bsProperty arrives as a BSTR marshaled to a string, and a null BSTR becomes null.
  /// </summary>
  [DispId(3)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnCacheObjectPropUpdated([In, MarshalAs(UnmanagedType.IDispatch)] object pCacheObject, [In, MarshalAs(UnmanagedType.BStr)] string bsProperty);

  [DispId(4)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnCacheMgrExited();

  [DispId(5)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnCacheGroupAdded([In, MarshalAs(UnmanagedType.IDispatch)] object pGroup);

  [DispId(6)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnCacheGroupRemoved([In, MarshalAs(UnmanagedType.IDispatch)] object pGroup);

  /// <summary>
  /// from and to are VARIANTs (Struct on object), so each arrives as the boxed .NET value of the
  /// variant's type, or as null for an empty variant.
  /// </summary>
  [DispId(7)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnPropertyChanged([In, MarshalAs(UnmanagedType.IDispatch)] object sender, [In, MarshalAs(UnmanagedType.BStr)] string propertyName, [In, MarshalAs(UnmanagedType.Struct)] object from, [In, MarshalAs(UnmanagedType.Struct)] object to);
 }

 /// <summary>
 /// CRSSMgrEventsSink, which derives from this interface, declares the same Guid.
 /// </summary>
 [ComImport]
 [TypeLibType(TypeLibTypeFlags.FDispatchable)]
 [Guid("6D316FE9-E439-4A50-9BA8-E6AE79E175FB")]
 [DefaultMember("OnTransferStarted")]
 [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
 public interface _IRSSMgrEvents
 {
  /// <summary>
  /// The attributes here are listed in a different order from most other methods; attribute order
  /// has no effect, so only the DispId value matters.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(0)]
  void OnTransferStarted([In, MarshalAs(UnmanagedType.IDispatch)] object pTransferOwner, [In, MarshalAs(UnmanagedType.IDispatch)] object pTransferTask);

  [DispId(1)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnEnclosureComplete([In, MarshalAs(UnmanagedType.IDispatch)] object pEnclosure);

  [DispId(2)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnPaused();

  [DispId(3)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnResumed();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(4)]
  void OnStopped();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(5)]
  void OnSuspended();

  [DispId(6)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnItemAdded([In, MarshalAs(UnmanagedType.IDispatch)] object pChannel, [In, MarshalAs(UnmanagedType.IDispatch)] object pItem);

  [DispId(7)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnItemRemoved([In, MarshalAs(UnmanagedType.IDispatch)] object pChannel, [In, MarshalAs(UnmanagedType.IDispatch)] object pItem);

  /// <summary>
  /// The process id is a 32-bit int passed by value; the application id arrives as a string.
  /// </summary>
  [DispId(8)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnStopAddIn([In, MarshalAs(UnmanagedType.BStr)] string bsApplicationId, [In] int nProcessId);

  [DispId(9)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnPlayItem([In, MarshalAs(UnmanagedType.IDispatch)] object pItem);

  [DispId(10)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void OnPlayChannel([In, MarshalAs(UnmanagedType.IDispatch)] object pChannel);

  /// <summary>
  /// DispId 11 is the highest DispId on this interface and the last one that has a matching
  /// delegate.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(11)]
  void OnObjectUpdated([In, MarshalAs(UnmanagedType.IDispatch)] object pObject, [In, MarshalAs(UnmanagedType.BStr)] string bsPropertyName);
 }

 /// <summary>
 /// Each delegate repeats the parameter list and marshaling of the interface method with the same
 /// name, so a handler receives the same arguments the server passed for that DispId.
 /// ComVisible(false) keeps the delegate out of any exported type library.
 /// </summary>
 [ComVisible(false)]
 public delegate void _IRSSMgrEvents_OnEnclosureCompleteEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pEnclosure);

 [ComVisible(false)]
 public delegate void _IRSSMgrEvents_OnItemAddedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pChannel, [In, MarshalAs(UnmanagedType.IDispatch)] object pItem);

 [ComVisible(false)]
 public delegate void _IRSSMgrEvents_OnItemRemovedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pChannel, [In, MarshalAs(UnmanagedType.IDispatch)] object pItem);

 [ComVisible(false)]
 public delegate void _IRSSMgrEvents_OnObjectUpdatedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pObject, [In, MarshalAs(UnmanagedType.BStr)] string bsPropertyName);

 [ComVisible(false)]
 public delegate void _IRSSMgrEvents_OnPausedEventHandler();

 [ComVisible(false)]
 public delegate void _IRSSMgrEvents_OnPlayChannelEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pChannel);

 [ComVisible(false)]
 public delegate void _IRSSMgrEvents_OnPlayItemEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pItem);

 [ComVisible(false)]
 public delegate void _IRSSMgrEvents_OnResumedEventHandler();

 [ComVisible(false)]
 public delegate void _IRSSMgrEvents_OnStopAddInEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bsApplicationId, [In] int nProcessId);

 [ComVisible(false)]
 public delegate void _IRSSMgrEvents_OnStoppedEventHandler();

 [ComVisible(false)]
 public delegate void _IRSSMgrEvents_OnSuspendedEventHandler();

 /// <summary>
 /// DispIds 0 through 11 each have one delegate; nothing checks that the two stay paired, so adding
 /// an event needs both an interface method and a delegate.
 /// </summary>
 [ComVisible(false)]
 public delegate void _IRSSMgrEvents_OnTransferStartedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pTransferOwner, [In, MarshalAs(UnmanagedType.IDispatch)] object pTransferTask);

 /// <summary>
 /// Values are explicit from 0 to 4, and a smaller nonzero value means a higher priority:
 /// groupPriorityRealTime is 1 and groupPriorityLow is 4. Sorting ascending by value therefore puts
 /// groupPriorityUnknown (0) entries first, then the most urgent groups.
 /// </summary>
 [Guid("04D1AB0A-1788-4EEC-A9FA-2FF3839D780B")]
 public enum GroupPriority
 {
  groupPriorityUnknown = 0,
  groupPriorityRealTime = 1,
  groupPriorityHigh = 2,
  groupPriorityMedium = 3,
  groupPriorityLow = 4,
 }

 /// <summary>
 /// A feed's subscription state. The library holds no type information for it, so it carries no
 /// Guid; only the states that callers name are declared.
 /// </summary>
 public enum FeedState
 {
  /// <summary>
  /// Implicit values: FromNone is 0, NOT_SUBSCRIBED is 1 and FEEDSTATE_PREVIEW_SUBSCRIBED is 2.
  /// </summary>
  FromNone,
  NOT_SUBSCRIBED,
  FEEDSTATE_PREVIEW_SUBSCRIBED,
 }

 /// <summary>
 /// The runtime implements add and remove for these events through the provider type named in
 /// ComEventInterface, with _IRSSMgrEvents as the source interface. The events follow DispId order
 /// from 0 to 11, and each uses the delegate of the same name.
 /// </summary>
 [ComEventInterface(typeof(_IRSSMgrEvents), typeof(_IRSSMgrEvents_EventProvider))]
 [ComVisible(false)]
 [TypeLibType(TypeLibTypeFlags.FHidden)]
 public interface _IRSSMgrEvents_Event
 {
  event _IRSSMgrEvents_OnTransferStartedEventHandler OnTransferStarted;

  event _IRSSMgrEvents_OnEnclosureCompleteEventHandler OnEnclosureComplete;

  event _IRSSMgrEvents_OnPausedEventHandler OnPaused;

  event _IRSSMgrEvents_OnResumedEventHandler OnResumed;

  event _IRSSMgrEvents_OnStoppedEventHandler OnStopped;

  event _IRSSMgrEvents_OnSuspendedEventHandler OnSuspended;

  event _IRSSMgrEvents_OnItemAddedEventHandler OnItemAdded;

  event _IRSSMgrEvents_OnItemRemovedEventHandler OnItemRemoved;

  event _IRSSMgrEvents_OnStopAddInEventHandler OnStopAddIn;

  event _IRSSMgrEvents_OnPlayItemEventHandler OnPlayItem;

  event _IRSSMgrEvents_OnPlayChannelEventHandler OnPlayChannel;

  event _IRSSMgrEvents_OnObjectUpdatedEventHandler OnObjectUpdated;
 }

 /// <summary>
 /// The sink coclass of the manager's events; its default interface is the event interface.
 /// </summary>
 [ComImport]
 [Guid("6D316FE9-E439-4A50-9BA8-E6AE79E175FB")]
 public interface CRSSMgrEventsSink : _IRSSMgrEvents
 {
 }

 /// <summary>
 /// Source interface of the feed subscription events. It declares no events, so its sink helper
 /// and provider forward nothing.
 /// </summary>
 [ComImport]
 [TypeLibType(TypeLibTypeFlags.FDispatchable)]
 [Guid("519F3D81-0B8E-4333-BCBE-F264499C8D15")]
 [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
 public interface _IFeedSubscriptionEvents
 {
 }

 /// <summary>
 /// It declares no events, matching its empty source interface, so a cast to it offers no handler
 /// to add.
 /// </summary>
 [ComEventInterface(typeof(_IFeedSubscriptionEvents), typeof(_IFeedSubscriptionEvents_EventProvider))]
 [ComVisible(false)]
 [TypeLibType(TypeLibTypeFlags.FHidden)]
 public interface _IFeedSubscriptionEvents_Event
 {
 }

 /// <summary>
 /// Source interface of the unpack events; like the subscription events, it declares none.
 /// </summary>
 [ComImport]
 [TypeLibType(TypeLibTypeFlags.FDispatchable)]
 [Guid("73744207-D8E0-4D63-A1AA-33E8EC38D794")]
 [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
 public interface _IUnpackEvents
 {
 }

 /// <summary>
 /// Like the subscription event interface, it exposes no events.
 /// </summary>
 [ComEventInterface(typeof(_IUnpackEvents), typeof(_IUnpackEvents_EventProvider))]
 [ComVisible(false)]
 [TypeLibType(TypeLibTypeFlags.FHidden)]
 public interface _IUnpackEvents_Event
 {
 }

 /// <summary>
 /// Coclass interfaces whose default interface this library does not hold: they carry no Guid and
 /// no members of their own, so they are plain interfaces rather than COM imports.
 /// </summary>
 public interface CRSSMgrModule
 {
 }

 /// <summary>
 /// Inheriting _IUnpackEvents_Event lets any CUnpack be used as that event interface, which exposes
 /// no events.
 /// </summary>
 public interface CUnpack : _IUnpackEvents_Event
 {
 }
}
