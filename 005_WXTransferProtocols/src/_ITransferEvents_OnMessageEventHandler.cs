/*
 * Handler type for the message event, receiving the task and its BSTR text as a string.
 */
using System.Runtime.InteropServices;

namespace WXTransferProtocols
{
    [ComVisible(false)]
    public delegate void _ITransferEvents_OnMessageEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object pTask, [In] [MarshalAs(UnmanagedType.BStr)] string bsMsg);
}
