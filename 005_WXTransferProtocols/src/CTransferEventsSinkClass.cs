/*
 * Declares a creatable COM class that implements the _ITransferEvents callbacks itself, so an
 * instance can serve as a transfer's event sink. Every method is extern with InternalCall, so its
 * body runs in the COM object, not in managed code. The DispIds 0 to 6 repeat those on
 * _ITransferEvents and have to stay in step with it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace WXTransferProtocols
{
    [Guid("573A5B6B-4CA9-4A6B-A160-A6E3C1C3BA8F")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("OnStart")]
    [ComImport]
    public class CTransferEventsSinkClass : _ITransferEvents, CTransferEventsSink
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        public virtual extern void OnStart([In] [MarshalAs(UnmanagedType.IDispatch)] object pTask, [In] double contentLength);

        /// <summary>
        /// Byte counts come in as doubles, which lets sizes go past the int range, while
        /// downloadSpeed is an int.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnProgress([In] [MarshalAs(UnmanagedType.IDispatch)] object pTask, [In] double bytesTransferred, [In] double totalBytes, [In] int downloadSpeed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void OnComplete([In][MarshalAs(UnmanagedType.IDispatch)] object pTask);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void OnPause([In][MarshalAs(UnmanagedType.IDispatch)] object pTask);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnResume([In][MarshalAs(UnmanagedType.IDispatch)] object pTask);

        /// <summary>
        /// The HRESULT travels as a plain int, so failure codes, which have the high bit set,
        /// arrive as negative numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void OnCancel([In] [MarshalAs(UnmanagedType.IDispatch)] object pTask, [In] int nTransferHRESULT);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnMessage([In][MarshalAs(UnmanagedType.IDispatch)] object pTask, [In][MarshalAs(UnmanagedType.BStr)] string bsMsg);
    }
}
