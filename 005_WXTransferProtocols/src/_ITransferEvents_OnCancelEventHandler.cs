/*
 * Handler type for the cancel event, receiving the task and its HRESULT as an int.
 */
using System.Runtime.InteropServices;

namespace WXTransferProtocols
{
    [ComVisible(false)]
    public delegate void _ITransferEvents_OnCancelEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object pTask, [In] int nTransferHRESULT);
}
