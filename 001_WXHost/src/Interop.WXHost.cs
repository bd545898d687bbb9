/*
 * Lets .NET code drive a COM host component. IHost starts, pauses, resumes, stops and suspends the
 * host and its named tasks. ITask exposes one task's lifecycle, waits and timer or user events,
 * and IPlugIn supplies the Run body a task executes, while ITaskCollection enumerates and waits on
 * tasks. IWXPersistObj reads and writes named properties of stored objects, and IAppEvent formats
 * and reports event-log messages. Every call goes through COM interop with no managed body, and
 * the host reports task and host changes through two dispatch-only source interfaces that the
 * _Event interfaces surface as .NET events on CHost.
 */
namespace WXHost
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 0x1040 combines TypeLibTypeFlags.FDispatchable and FDual, so the interface can
    /// be called through its vtable or through IDispatch by the DispIds given. For a ComImport
    /// interface the declaration order of members fixes the vtable slots, so reordering or
    /// inserting members breaks vtable calls.
    /// </summary>
    [ComImport, Guid("FF29585F-3989-4C91-9A39-1FB04D3D4D04"), TypeLibType((short) 0x1040)]
    public interface ITaskCollection : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler turns the IEnumVARIANT
        /// the component returns into an IEnumerator, and new hides IEnumerable.GetEnumerator so
        /// foreach over an ITaskCollection uses this member.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.IDispatch)] object pObject);
        /// <summary>
        /// enumState carries a TaskState code and dwTimeOut is unsigned, so an int timeout must be
        /// cast; an unchecked cast of -1 becomes 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void WaitForAll([In] WXHost.TaskState enumState, [In] uint dwTimeOut);
        /// <summary>
        /// Add accepts any IDispatch object but Remove takes the task interface, so an object given
        /// to Add must also be castable to CTask before it can be passed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] CTask pObject);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        CTask TaskByIndex([In] int Index);
    }

    /// <summary>
    /// ComConversionLoss marks that some of the type's information could not be carried into these
    /// managed signatures; the map property comes through only as an untyped IntPtr.
    /// </summary>
    [ComImport, Guid("0ED078E7-9D88-4950-BCDD-5CD52E25530E"), TypeLibType((short) 0x1040), ComConversionLoss]
    public interface IWXPersistObj
    {
        [DispId(1)]
        Guid clsid { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        /// <summary>
        /// The value is a native address; reading through it needs Marshal calls, and this
        /// declaration gives no layout for what it points at.
        /// </summary>
        [DispId(2)]
        IntPtr map { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }
        /// <summary>
        /// IndexerName makes the property visible as Dirty to other .NET languages, while C#
        /// callers write obj[name] and obj[name] = value; both accessors share DispId 3, as a COM
        /// property get and put pair do.
        /// </summary>
        [DispId(3), IndexerName("Dirty")]
        bool this[[In, MarshalAs(UnmanagedType.BStr)] string bsName] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In] set; }
        [DispId(4)]
        string ProgId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void DeleteObject();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void SaveObject();
        /// <summary>
        /// Parent arrives as an IDispatch object, so callers must cast it to a known interface or
        /// use late binding before calling into it.
        /// </summary>
        [DispId(7)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(8)]
        int OwnerId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] [param: In] set; }
        [DispId(9)]
        bool Deleted { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] [param: In] set; }
        /// <summary>
        /// The getter can return any integer the component holds, including ones ObjectState does
        /// not name.
        /// </summary>
        [DispId(10)]
        WXHost.ObjectState State { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] [param: In] set; }
        [DispId(11)]
        bool TempObj { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        void FreeObject([In] bool bDelete);
        [DispId(13)]
        int OID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)] [param: In] set; }
        [DispId(14)]
        bool IsNewObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)] [param: In] set; }
        /// <summary>
        /// ref hands the component the address of the caller's ColumnMapEntry rather than a copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void InitObject([In] ref WXHost.ColumnMapEntry pMap);
        /// <summary>
        /// newVal is marshaled as a VARIANT (UnmanagedType.Struct), so a C# int, string or bool
        /// arrives as the matching VARIANT type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        void SetProperty([In, MarshalAs(UnmanagedType.BStr)] string bsPropName, [In, MarshalAs(UnmanagedType.Struct)] object newVal);
        /// <summary>
        /// pVal is both in and out: the caller's current value goes over as a VARIANT and is
        /// replaced by what the component writes, so callers pass a variable, as in object v =
        /// null; GetProperty(name, ref v).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        void GetProperty([In, MarshalAs(UnmanagedType.BStr)] string bsPropName, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pVal);
    }

    /// <summary>
    /// No member has the value 1, so a 1 read from IWXPersistObj.State converts to an unnamed
    /// ObjectState that a switch over the named members will not match.
    /// </summary>
    [Guid("669CE9AD-BCE9-4A38-AAF5-AD7F72098960")]
    public enum ObjectState
    {
        stateUnknown,
        stateNew = 2,
        stateLoading = 3,
        stateReady = 4
    }

    /// <summary>
    /// Members take the implicit values 0 to 7 in declaration order, e.g. eventStop is 5 and
    /// eventTaskExited is 7; inserting or reordering members changes the codes exchanged with the
    /// component through WaitForEvents and WaitForShutdown.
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
        eventTaskExited
    }

    [Guid("260F9456-5853-42F1-A5F0-DD88377A487D")]
    public enum TaskResult
    {
        resultNone,
        resultDeleteTask,
        resultTaskSuspended
    }

    /// <summary>
    /// Implicit values 0 to 5 in declaration order, stateNone 0 through stateCrashed 5; the same
    /// codes pass through ITask.TaskState and ITaskCollection.WaitForAll.
    /// </summary>
    [Guid("B02EC201-886D-4ED1-8955-BA52D3204A64")]
    public enum TaskState
    {
        stateNone,
        stateRunning,
        statePaused,
        stateSuspended,
        stateStopped,
        stateCrashed
    }

    /// <summary>
    /// The codes are positional, serviceContinuePending 0 through serviceStopped 6, e.g.
    /// serviceRunning is 3, so reordering members changes every value after the change.
    /// </summary>
    [Guid("62BAA561-AF60-4EC0-A27E-6F9A5D96D584")]
    public enum WindowsServiceState
    {
        serviceContinuePending,
        servicePausePending,
        servicePaused,
        serviceRunning,
        serviceStartPending,
        serviceStopPending,
        serviceStopped
    }

    /// <summary>
    /// InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch, a pure dispinterface: the
    /// component calls these members only by DispId through Invoke, so here the DispIds matter and
    /// member order does not. DefaultMember names the DispId 0 member.
    /// </summary>
    [ComImport, DefaultMember("OnHostExited"), TypeLibType((short) 0x1000), Guid("075BC60E-016A-4161-B54B-A4A68B8E0CB7"), InterfaceType((short) 2)]
    public interface _IHostEventHelperEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
        void OnHostExited();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void OnHostStarted();
    }

    /// <summary>
    /// ComVisible(false) keeps these handler types out of COM; they serve only to subscribe to the
    /// events of _IHostEventHelperEvents_Event.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IHostEventHelperEvents_OnHostExitedEventHandler();

    [ComVisible(false)]
    public delegate void _IHostEventHelperEvents_OnHostStartedEventHandler();

    /// <summary>
    /// Also a dispinterface; every callback receives the affected task or host as an untyped
    /// IDispatch object, which a handler must cast to a task or host interface before calling it.
    /// </summary>
    [ComImport, InterfaceType((short) 2), DefaultMember("TaskStarted"), Guid("86E1E434-EA05-491D-847D-19A6A1407994"), TypeLibType((short) 0x1000)]
    public interface _IHostEvents
    {
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void TaskStarted([In, MarshalAs(UnmanagedType.IDispatch)] object pTask);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void TaskPaused([In, MarshalAs(UnmanagedType.IDispatch)] object pTask);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void TaskResumed([In, MarshalAs(UnmanagedType.IDispatch)] object pTask);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void TaskExited([In, MarshalAs(UnmanagedType.IDispatch)] object pTask);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void HostExited([In, MarshalAs(UnmanagedType.IDispatch)] object pHost);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void TaskStateChange([In, MarshalAs(UnmanagedType.IDispatch)] object pTask);
    }

    /// <summary>
    /// Each delegate mirrors one _IHostEvents member and keeps its IDispatch marshaling on the
    /// parameter, so the handler receives the object the component passed.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IHostEvents_HostExitedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pHost);

    [ComVisible(false)]
    public delegate void _IHostEvents_TaskExitedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pTask);

    [ComVisible(false)]
    public delegate void _IHostEvents_TaskPausedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pTask);

    [ComVisible(false)]
    public delegate void _IHostEvents_TaskResumedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pTask);

    [ComVisible(false)]
    public delegate void _IHostEvents_TaskStartedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pTask);

    [ComVisible(false)]
    public delegate void _IHostEvents_TaskStateChangeEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pTask);

    /// <summary>
    /// The host's own copy of the task, plug-in and event-log interfaces. They carry the same IIDs
    /// and DispIds as the copies in JaltaVex, but name the coclass CTask where CHostClass takes or
    /// returns a task.
    /// </summary>
    [ComImport, Guid("BF34ED35-FAE5-4D2E-A3AB-4F3624E4E6D2"), TypeLibType((short) 0x1040)]
    public interface IAppEvent
    {
        /// <summary>
        /// params lets callers list insert values inline, as ReportEventW(type, id, a, b), and they
        /// reach the component as one array; wEventType and wEventID are unsigned, so int constants
        /// need a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void ReportEventW([In] uint wEventType, [In] uint wEventID, [In] params object[] @params);
        /// <summary>
        /// bsCLSID is a string rather than a Guid, so the caller supplies the class id as text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Open([In, MarshalAs(UnmanagedType.BStr)] string bsEventSource, [In, MarshalAs(UnmanagedType.BStr)] string bsCLSID);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        string FormatMessageW([In] bool vbReportEvent, [In] uint wEventType, [In] uint wEventID, [In] params object[] @params);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void Close();
    }

    /// <summary>
    /// Sharing IAppEvent's IID and adding CoClass(typeof(CAppEventClass)) lets C# write new
    /// CAppEvent(), which creates the named coclass and returns it typed as this interface.
    /// </summary>
    [ComImport, Guid("BF34ED35-FAE5-4D2E-A3AB-4F3624E4E6D2"), CoClass(typeof(CAppEventClass))]
    public interface CAppEvent : IAppEvent
    {
    }

    /// <summary>
    /// DispIds here are not in declaration order (0x1f sits before 0x1d and 30); dispatch callers
    /// rely on the numbers and vtable callers on member order, so neither may change.
    /// </summary>
    [ComImport, Guid("58F63677-0439-44E2-A743-56E96BDC8DB2"), TypeLibType((short) 0x1040)]
    public interface IHost
    {
        [DispId(3)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(4)]
        int HostId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void Pause();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void Resume();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void Stop();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void Suspend();
        /// <summary>
        /// bCreateMessageLoop is a bool, marshaled as a VARIANT_BOOL by default on a COM interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void Start([In] bool bCreateMessageLoop);
        /// <summary>
        /// QueryPlugIn and QueryTask take the same task-name string; one returns the task's IPlugIn
        /// and the other its CTask.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        IPlugIn QueryPlugIn([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        CTask QueryTask([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName);
        /// <summary>
        /// The four per-task controls address a task by name, while the host-wide Pause, Resume,
        /// Stop and Suspend take no argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        void PauseTask([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        void ResumeTask([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        void StopTask([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void SuspendTask([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName);
        /// <summary>
        /// AddTask takes a name and a CTask but RemoveTask takes only the CTask, so removing by
        /// name first needs the task object, for example from QueryTask.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        void AddTask([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName, [In, MarshalAs(UnmanagedType.Interface)] CTask pObject);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        void RemoveTask([In, MarshalAs(UnmanagedType.Interface)] CTask pTask);
        /// <summary>
        /// nParentTaskId has the int type of ITask.TaskId and ITask.ParentTaskId; bsPlugInProgId is
        /// a ProgID string, the same kind ITask.PlugInProgId holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        void StartTask([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In, MarshalAs(UnmanagedType.BStr)] string bsPlugInProgId, [In] bool vbAutoStart, [In] int nParentTaskId);
        [DispId(0x13)]
        int TaskCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)] get; }
        [DispId(20)]
        ITaskCollection Tasks { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// These notify methods take a CTask and share their names with the TaskPaused and
        /// TaskResumed events of _IHostEvents; TaskStateChangedNotify below pairs the same way with
        /// TaskStateChange.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        void TaskPausedNotify([In, MarshalAs(UnmanagedType.Interface)] CTask pTask);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        void TaskResumedNotify([In, MarshalAs(UnmanagedType.Interface)] CTask pTask);
        /// <summary>
        /// Registers an IDispatch callback for an event type named by string; the int it returns
        /// has the same type as the lCookie that ScriptingUnadvise takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        int ScriptingAdvise([In, MarshalAs(UnmanagedType.IDispatch)] object pJavascriptCallbackObject, [In, MarshalAs(UnmanagedType.BStr)] string bsEventType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        void ScriptingUnadvise([In] int lCookie);
        /// <summary>
        /// CreateObject and CreateTempObject both take a ProgID and return an IDispatch object;
        /// their declarations differ only in DispId, 0x1a against 0x1f.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string bsProgId);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)]
        object CreateTempObject([In, MarshalAs(UnmanagedType.BStr)] string bsProgId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)]
        void ExitHost([In] int nCode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        void TaskStateChangedNotify([In, MarshalAs(UnmanagedType.Interface)] CTask pTask);
    }

    /// <summary>
    /// Combining IHost with _IHostEvents_Event means an object from new CHost() offers both the
    /// host calls and the TaskStarted through TaskStateChange events for += subscription.
    /// </summary>
    [ComImport, Guid("58F63677-0439-44E2-A743-56E96BDC8DB2"), CoClass(typeof(CHostClass))]
    public interface CHost : IHost, _IHostEvents_Event
    {
    }

    /// <summary>
    /// Run receives the CTask it runs for and answers with a TaskResult code, 0 to 2.
    /// </summary>
    [ComImport, Guid("E7D45FFD-6C68-43AC-B78C-201A4CCFB2CE"), TypeLibType((short) 0x1040)]
    public interface IPlugIn
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        WXHost.TaskResult Run([In, MarshalAs(UnmanagedType.Interface)] CTask pTask);
    }

    /// <summary>
    /// As with IHost, declaration order fixes vtable slots; the DispIds skip numbers (no 11 or 13,
    /// nothing from 0x1b to 0x20), and those gaps must stay as declared.
    /// </summary>
    [ComImport, Guid("C8F72E86-5CB3-4019-8543-9F656B524C0C"), TypeLibType((short) 0x1040)]
    public interface ITask
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Start();
        /// <summary>
        /// Stop and Suspend take their synchronization handle as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void Stop([In] int hSyncHandle);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void Pause();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void Resume();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void Suspend([In] int hSyncHandle);
        /// <summary>
        /// WaitForStartup, WaitForEvents and WaitForShutdown take a signed int timeout, unlike the
        /// unsigned one of ITaskCollection.WaitForAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void WaitForStartup([In] int TimeOut);
        /// <summary>
        /// Returns one TaskEvent code, e.g. eventTimeOut (6) or eventStop (5), that the caller
        /// branches on.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        WXHost.TaskEvent WaitForEvents([In] int TimeOut);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        WXHost.TaskEvent WaitForShutdown([In] int TimeOut);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        void Run();
        /// <summary>
        /// Returns an int event id; SetTimerEventInterval and RemoveTimerEvent take that same kind
        /// of id as nEventId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        int AddTimerEvent([In] int nInterval);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void SetTimerEventInterval([In] int nEventId, [In] int nInterval);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        void RemoveTimerEvent([In] int nEventId);
        /// <summary>
        /// Unlike AddTimerEvent, the id travels through pnEventId, passed by reference so the
        /// component receives the address of the caller's int; the event handle is a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        void AddUserEvent([In] int hEventHandle, [In] ref int pnEventId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        void RemoveUserEvent([In] int nEventId);
        /// <summary>
        /// The plug-in is settable here as well as reachable through IHost.QueryPlugIn; InitPlugIn
        /// is a separate call.
        /// </summary>
        [DispId(0x13)]
        IPlugIn PlugIn { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(20)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x15)]
        string PlugInProgId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x16)]
        IHost Host { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x17)]
        IAppEvent AppEvent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x18)]
        int TaskId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)] [param: In] set; }
        [DispId(0x19)]
        int ParentTaskId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        void InitPlugIn();
        /// <summary>
        /// ThreadHandle and ThreadId are read-only and come back as 32-bit ints.
        /// </summary>
        [DispId(0x21)]
        int ThreadHandle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)] get; }
        [DispId(0x22)]
        WXHost.TaskState TaskState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)] [param: In] set; }
        [DispId(0x23)]
        int ThreadId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x24)]
        int ScriptingAdvise([In, MarshalAs(UnmanagedType.IDispatch)] object pJavascriptCallbackObject, [In, MarshalAs(UnmanagedType.BStr)] string bsEventType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25)]
        void HardDelete();
        /// <summary>
        /// IndexerName exposes this as Info; values travel as VARIANTs, so a read returns object
        /// and an unboxing cast such as (int)task[name] fails unless the stored VARIANT is a 32-bit
        /// integer.
        /// </summary>
        [DispId(0x26), IndexerName("Info")]
        object this[[In, MarshalAs(UnmanagedType.BStr)] string bsName] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x26)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x26)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }

    /// <summary>
    /// No coclass of the library implements the task interface, so this one has no CoClass.
    /// </summary>
    [ComImport, Guid("C8F72E86-5CB3-4019-8543-9F656B524C0C")]
    public interface CTask : ITask
    {
    }

    /// <summary>
    /// One entry of the column map that InitObject receives. Its fields are not described in this
    /// library, so the struct is declared without them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct ColumnMapEntry
    {
    }

    /// <summary>
    /// ComEventInterface ties these events to the _IHostEventHelperEvents dispinterface and the
    /// provider type it names; TypeLibType 0x10 is FHidden. Adding a handler with += subscribes
    /// through that provider, and -= removes it.
    /// </summary>
    [ComEventInterface(typeof(_IHostEventHelperEvents), typeof(_IHostEventHelperEvents_EventProvider)), ComVisible(false), TypeLibType((short) 0x10)]
    public interface _IHostEventHelperEvents_Event
    {
        event _IHostEventHelperEvents_OnHostExitedEventHandler OnHostExited;
        event _IHostEventHelperEvents_OnHostStartedEventHandler OnHostStarted;
    }

    /// <summary>
    /// Each event matches one _IHostEvents member by name; CHost inherits this interface, so its
    /// events are reachable directly on a CHost reference.
    /// </summary>
    [ComEventInterface(typeof(_IHostEvents), typeof(_IHostEvents_EventProvider)), ComVisible(false), TypeLibType((short) 0x10)]
    public interface _IHostEvents_Event
    {
        event _IHostEvents_TaskStartedEventHandler TaskStarted;
        event _IHostEvents_TaskPausedEventHandler TaskPaused;
        event _IHostEvents_TaskResumedEventHandler TaskResumed;
        event _IHostEvents_TaskExitedEventHandler TaskExited;
        event _IHostEvents_HostExitedEventHandler HostExited;
        event _IHostEvents_TaskStateChangeEventHandler TaskStateChange;
    }
}
