/*
 * Declares a dual COM interface for a task that callers start, pause, resume, stop, suspend or
 * run, and wait on with Int32 timeouts. Timer and user events are added and removed by Int32 event
 * ids. The task exposes its plug-in, host, ids, thread and state as properties, plus a
 * string-keyed VARIANT indexer.
 */
namespace JaltaVex {
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [ComImport,
  Guid("C8F72E86-5CB3-4019-8543-9F656B524C0C"),
  TypeLibType((short)4160)]
  public interface ITask
  {
    /// <summary>
    /// DispIds start at 3 and skip 11 and 13. Vtable calls follow declaration order regardless of
    /// these ids, so the members must stay in this sequence.
    /// </summary>
    [DispId(3)]
    void Start();

    [DispId(4)]
    void Stop([In]  Int32 hSyncHandle);

    [DispId(5)]
    void Pause();

    [DispId(6)]
    void Resume();

    [DispId(7)]
    void Suspend([In]  Int32 hSyncHandle);

    [DispId(8)]
    void WaitForStartup([In]  Int32 TimeOut);

    [DispId(9)]
    TaskEvent WaitForEvents([In]  Int32 TimeOut);

    [DispId(10)]
    TaskEvent WaitForShutdown([In]  Int32 TimeOut);

    [DispId(12)]
    void Run();

    [DispId(14)]
    Int32 AddTimerEvent([In]  Int32 nInterval);

    [DispId(15)]
    void SetTimerEventInterval([In]  Int32 nEventId,[In]  Int32 nInterval);

    [DispId(16)]
    void RemoveTimerEvent([In]  Int32 nEventId);

    /// <summary>
    /// pnEventId is passed by ref, so callers must pass a variable; the native side reads it and
    /// can write an Int32 back into it.
    /// </summary>
    [DispId(17)]
    void AddUserEvent([In]  Int32 hEventHandle,[In]  ref Int32 pnEventId);

    [DispId(18)]
    void RemoveUserEvent([In]  Int32 nEventId);

    /// <summary>
    /// The same DispId sits on the property and on both accessors, so late-bound get and put share
    /// id 19.
    /// </summary>
    [DispId(19)]
    IPlugIn PlugIn {
       [DispId(19)]
       [return: MarshalAs(UnmanagedType.Interface)] get;
       [DispId(19)]
       [param: In, MarshalAs(UnmanagedType.Interface)] set;
    } // PlugIn

    [DispId(20)]
    string Name {
       [DispId(20)]
       [return: MarshalAs(UnmanagedType.BStr)] get;
       [DispId(20)]
       [param: In, MarshalAs(UnmanagedType.BStr)] set;
    } // Name

    [DispId(21)]
    string PlugInProgId {
       [DispId(21)]
       [return: MarshalAs(UnmanagedType.BStr)] get;
       [DispId(21)]
       [param: In, MarshalAs(UnmanagedType.BStr)] set;
    } // PlugInProgId

    [DispId(22)]
    IHost Host {
       [DispId(22)]
       [return: MarshalAs(UnmanagedType.Interface)] get;
    } // Host

    [DispId(23)]
    IAppEvent AppEvent {
       [DispId(23)]
       [return: MarshalAs(UnmanagedType.Interface)] get;
    } // AppEvent

    [DispId(24)]
    Int32 TaskId {
       [DispId(24)]
       get;
       [DispId(24)]
       [param: In] set;
    } // TaskId

    [DispId(25)]
    Int32 ParentTaskId {
       [DispId(25)]
       get;
       [DispId(25)]
       [param: In] set;
    } // ParentTaskId

    [DispId(26)]
    void InitPlugIn();

    [DispId(33)]
    Int32 ThreadHandle {
       [DispId(33)]
       get;
    } // ThreadHandle

    [DispId(34)]
    TaskState TaskState {
       [DispId(34)]
       get;
       [DispId(34)]
       [param: In] set;
    } // TaskState

    [DispId(35)]
    Int32 ThreadId {
       [DispId(35)]
       get;
    } // ThreadId

    [DispId(36)]
    [return: MarshalAs(UnmanagedType.I4)] Int32 ScriptingAdvise([In, MarshalAs(UnmanagedType.IDispatch)]  object pJavascriptCallbackObject,[In, MarshalAs(UnmanagedType.BStr)]  string bsEventType);

    [DispId(37)]
    void HardDelete();

    /// <summary>
    /// IndexerName makes this indexer appear as Info in metadata and to other languages. The key
    /// travels as a BSTR and the value as a VARIANT, so C# code writes task["name"] with any value
    /// the VARIANT marshaler can convert.
    /// </summary>
    [DispId(38),
    IndexerName("Info")]
    object this[[In, MarshalAs(UnmanagedType.BStr)]  string bsName] {
       [DispId(38)]
       [return: MarshalAs(UnmanagedType.Struct)] get;
       [DispId(38)]
       [param: In, MarshalAs(UnmanagedType.Struct)] set;
    } // Info
  } // ITask

} // JaltaVex
