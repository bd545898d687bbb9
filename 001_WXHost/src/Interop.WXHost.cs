namespace WXHost
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 0x1040 marks a dual interface; method order and DispIds must match the native
    /// type library, or calls will land on the wrong entry.
    /// </summary>
    [ComImport, Guid("FF29585F-3989-4C91-9A39-1FB04D3D4D04"), TypeLibType((short) 0x1040)]
    public interface ITaskCollection : IEnumerable
    {
        /// <summary>
        /// The custom marshaler turns the native IEnumVARIANT into a .NET IEnumerator, so foreach
        /// works over the collection; DispId -4 is the standard COM enumerator slot and must not
        /// change.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.IDispatch)] object pObject);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void WaitForAll([In] WXHost.TaskState enumState, [In] uint dwTimeOut);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] CTask pObject);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        CTask TaskByIndex([In] int Index);
    }

    /// <summary>
    /// ComConversionLoss shows that part of the native signature, the map pointer below, could not
    /// be fully expressed in managed types.
    /// </summary>
    [ComImport, Guid("0ED078E7-9D88-4950-BCDD-5CD52E25530E"), TypeLibType((short) 0x1040), ComConversionLoss]
    public interface IWXPersistObj
    {
        [DispId(1)]
        Guid clsid { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        [DispId(2)]
        IntPtr map { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }
        [DispId(3), IndexerName("Dirty")]
        bool this[[In, MarshalAs(UnmanagedType.BStr)] string bsName] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In] set; }
        [DispId(4)]
        string ProgId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void DeleteObject();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void SaveObject();
        [DispId(7)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(8)]
        int OwnerId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] [param: In] set; }
        [DispId(9)]
        bool Deleted { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] [param: In] set; }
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
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void InitObject([In] ref WXHost.ColumnMapEntry pMap);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        void SetProperty([In, MarshalAs(UnmanagedType.BStr)] string bsPropName, [In, MarshalAs(UnmanagedType.Struct)] object newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        void GetProperty([In, MarshalAs(UnmanagedType.BStr)] string bsPropName, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pVal);
    }

    /// <summary>
    /// The stateNew value starts at 2 on purpose, leaving 1 unused; keep these numbers in line with
    /// the native enum.
    /// </summary>
    [Guid("669CE9AD-BCE9-4A38-AAF5-AD7F72098960")]
    public enum ObjectState
    {
        stateUnknown,
        stateNew = 2,
        stateLoading = 3,
        stateReady = 4
    }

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
    /// InterfaceType 2 makes this a dispatch-only source interface, so the host calls these
    /// handlers by DispId alone; renaming members is harmless, but changing DispIds breaks
    /// delivery.
    /// </summary>
    [ComImport, DefaultMember("OnHostExited"), TypeLibType((short) 0x1000), Guid("075BC60E-016A-4161-B54B-A4A68B8E0CB7"), InterfaceType((short) 2)]
    public interface _IHostEventHelperEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
        void OnHostExited();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void OnHostStarted();
    }

    [ComVisible(false)]
    public delegate void _IHostEventHelperEvents_OnHostExitedEventHandler();

    [ComVisible(false)]
    public delegate void _IHostEventHelperEvents_OnHostStartedEventHandler();

    /// <summary>
    /// A dispatch-only event source whose handlers are matched by DispId; the pTask and pHost
    /// arguments arrive as IDispatch and need a cast before use.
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
}
