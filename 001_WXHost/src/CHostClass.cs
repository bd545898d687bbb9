/*
 * Wraps a COM host object that runs named tasks: the runtime creates it from the class GUID and
 * forwards every extern method, property and event to it, so no managed logic runs here.
 * Host-level calls (Start, Pause, Resume, Suspend, Stop, ExitHost) act on the whole host, while
 * the *Task calls pick one task by its name string or by a CTask interface. Task objects move
 * between both forms: QueryTask and AddTask use CTask, and the Notify methods take one back.
 * Callers learn of changes by subscribing to the events, which come from the COM source interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WXHost
{
    /// <summary>
    /// The GUID is the CLSID used when this class is created with new. The ComSourceInterfaces
    /// string is a double-null-terminated list naming _IHostEvents as the outgoing interface, which
    /// is what lets the extern events below be hooked to the COM object.
    /// </summary>
    [ComImport]
    [Guid("3FA3E3A2-A318-483C-8329-B89D66F79F18")]
    [ComSourceInterfaces("WXHost._IHostEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CHostClass : IHost, CHost, _IHostEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Pause();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Resume();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void Stop();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void Suspend();

        /// <summary>
        /// bCreateMessageLoop is passed to COM as a VARIANT_BOOL; what the host does with it is
        /// decided by the COM server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void Start([In] bool bCreateMessageLoop);

        /// <summary>
        /// Both lookups take the same task-name string but return different interfaces: IPlugIn
        /// here and CTask from QueryTask.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPlugIn QueryPlugIn([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CTask QueryTask([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void PauseTask([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void ResumeTask([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void StopTask([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void SuspendTask([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName);

        /// <summary>
        /// The CTask interface pointer is handed to COM as-is, under the given name; RemoveTask
        /// later takes the interface, not the name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void AddTask([In, MarshalAs(UnmanagedType.BStr)] string bsTaskName, [In, MarshalAs(UnmanagedType.Interface)] CTask pObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void RemoveTask([In, MarshalAs(UnmanagedType.Interface)] CTask pTask);

        /// <summary>
        /// Unlike AddTask, this passes a plug-in ProgID string rather than an existing object,
        /// along with an auto-start flag and a parent task id as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void StartTask([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In, MarshalAs(UnmanagedType.BStr)] string bsPlugInProgId, [In] bool vbAutoStart, [In] int nParentTaskId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void TaskPausedNotify([In, MarshalAs(UnmanagedType.Interface)] CTask pTask);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void TaskResumedNotify([In, MarshalAs(UnmanagedType.Interface)] CTask pTask);

        /// <summary>
        /// The callback is marshaled as IDispatch, so any late-bound object works; the int returned
        /// is of the same type as the cookie ScriptingUnadvise takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern int ScriptingAdvise([In, MarshalAs(UnmanagedType.IDispatch)] object pJavascriptCallbackObject, [In, MarshalAs(UnmanagedType.BStr)] string bsEventType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void ScriptingUnadvise([In] int lCookie);

        /// <summary>
        /// Both creators return a late-bound IDispatch object built from a ProgID string; the
        /// result is object and must be cast or called dynamically.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string bsProgId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateTempObject([In, MarshalAs(UnmanagedType.BStr)] string bsProgId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern void ExitHost([In] int nCode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void TaskStateChangedNotify([In, MarshalAs(UnmanagedType.Interface)] CTask pTask);

        /// <summary>
        /// Getter and setter share dispatch ID 3, so they are the get and put of a single COM
        /// property; Name is marshaled as a BSTR both ways.
        /// </summary>
        [DispId(3)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(4)]
        public virtual extern int HostId { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        /// <summary>
        /// TaskCount and Tasks have only getters, so task membership changes only through the task
        /// methods above.
        /// </summary>
        [DispId(19)]
        public virtual extern int TaskCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] get; }

        [DispId(20)]
        public virtual extern ITaskCollection Tasks { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Adding or removing a handler goes through the runtime's connection-point support for
        /// _IHostEvents rather than a managed field; the handler signatures come from the delegate
        /// types.
        /// </summary>
        public virtual extern event _IHostEvents_TaskStartedEventHandler TaskStarted;

        public virtual extern event _IHostEvents_TaskPausedEventHandler TaskPaused;

        public virtual extern event _IHostEvents_TaskResumedEventHandler TaskResumed;

        public virtual extern event _IHostEvents_TaskExitedEventHandler TaskExited;

        public virtual extern event _IHostEvents_HostExitedEventHandler HostExited;

        public virtual extern event _IHostEvents_TaskStateChangeEventHandler TaskStateChange;
    }
}
