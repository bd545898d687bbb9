/*
 * Defines the dual COM interface through which script callers subscribe an IDispatch object to a
 * named event and later remove it using an int cookie.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace WXTransferProtocols
{
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("EADD98A9-7382-4816-84DC-5DDA78908F00")]
    [ComImport]
    public interface IDownloadDynamic
    {
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ScriptingAdvise([In] [MarshalAs(UnmanagedType.IDispatch)] object __MIDL__IDownloadDynamic0000, [In] [MarshalAs(UnmanagedType.BStr)] string bsEventName);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ScriptingUnadvise([In] int lCookie);
    }
}
