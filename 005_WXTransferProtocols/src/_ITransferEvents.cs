/*
 * Declares the dispatch-only event interface through which a transfer reports start with content
 * length, progress, completion, pause, resume, cancellation with a result code, and text messages.
 * Because it is InterfaceIsIDispatch, callers reach members by DispId, so the numbers 0 to 6 form
 * the contract that the sink class and the helper have to match.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace WXTransferProtocols
{
    /// <summary>
    /// DefaultMember names OnStart, the member at DispId 0.
    /// </summary>
    [DefaultMember("OnStart")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("2BAD95B6-BF77-4A4A-BE05-DB10BA801D1E")]
    [ComImport]
    public interface _ITransferEvents
    {
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStart([In] [MarshalAs(UnmanagedType.IDispatch)] object pTask, [In] double contentLength);

        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnProgress([In] [MarshalAs(UnmanagedType.IDispatch)] object pTask, [In] double bytesTransferred, [In] double totalBytes, [In] int downloadSpeed);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnComplete([In] [MarshalAs(UnmanagedType.IDispatch)] object pTask);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnPause([In] [MarshalAs(UnmanagedType.IDispatch)] object pTask);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnResume([In] [MarshalAs(UnmanagedType.IDispatch)] object pTask);

        /// <summary>
        /// A negative nTransferHRESULT is a failure code, because failure HRESULTs have the high
        /// bit set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnCancel([In] [MarshalAs(UnmanagedType.IDispatch)] object pTask, [In] int nTransferHRESULT);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMessage([In] [MarshalAs(UnmanagedType.IDispatch)] object pTask, [In] [MarshalAs(UnmanagedType.BStr)] string bsMsg);
    }
}
