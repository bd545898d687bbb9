/*
 * Handler type for progress: the task, bytes so far and total as doubles, and an int speed.
 */
using System.Runtime.InteropServices;

namespace WXTransferProtocols
{
    [ComVisible(false)]
    public delegate void _ITransferEvents_OnProgressEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object pTask, [In] double bytesTransferred, [In] double totalBytes, [In] int downloadSpeed);
}
