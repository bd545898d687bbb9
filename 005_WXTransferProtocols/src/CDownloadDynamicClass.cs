/*
 * Exposes a COM download object to managed code. The class is imported, so no member has a managed
 * body and each call runs in the COM object. ScriptingAdvise and ScriptingUnadvise come from
 * IDownloadDynamic, and the seven events follow the _ITransferEvents source interface named in
 * ComSourceInterfaces.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace WXTransferProtocols
{
    [Guid("89A5DD6A-E585-4B7E-B825-B3084EC13548")]
    [ComSourceInterfaces("WXTransferProtocols._ITransferEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FAggregatable | TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class CDownloadDynamicClass:IDownloadDynamic,CDownloadDynamic,_ITransferEvents_Event
    {
        /// <summary>
        /// DispIds 5 and 6 here must equal those on IDownloadDynamic, since script callers bind by
        /// number and not by name.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ScriptingAdvise([In][MarshalAs(UnmanagedType.IDispatch)] object __MIDL__IDownloadDynamic0000, [In][MarshalAs(UnmanagedType.BStr)] string bsEventName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void ScriptingUnadvise([In] int lCookie);

        /// <summary>
        /// Each event pairs with the _ITransferEvents method of the same name and signature, and
        /// adding a handler subscribes through the object's COM connection point.
        /// </summary>
        public virtual extern event _ITransferEvents_OnStartEventHandler OnStart;

        public virtual extern event _ITransferEvents_OnProgressEventHandler OnProgress;

        public virtual extern event _ITransferEvents_OnCompleteEventHandler OnComplete;

        public virtual extern event _ITransferEvents_OnPauseEventHandler OnPause;

        public virtual extern event _ITransferEvents_OnResumeEventHandler OnResume;

        public virtual extern event _ITransferEvents_OnCancelEventHandler OnCancel;

        public virtual extern event _ITransferEvents_OnMessageEventHandler OnMessage;
    }
}
