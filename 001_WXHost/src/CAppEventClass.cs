/*
 * Exposes a COM event-reporting component to managed code: the runtime creates the object from the
 * class GUID and forwards each extern method to it by dispatch ID, so no managed body runs and
 * behaviour depends on the registered COM server.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WXHost
{
    [ComImport]
    [Guid("C5DAC476-654A-479D-91AC-702F7ECAC4C4")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FAggregatable)]
    public class CAppEventClass : IAppEvent, CAppEvent
    {
        /// <summary>
        /// The params array reaches COM as a single array of variants, so any number of extra
        /// values can be passed, including none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void ReportEventW([In] uint wEventType, [In] uint wEventID, [In] params object[] @params);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Open([In, MarshalAs(UnmanagedType.BStr)] string bsEventSource, [In, MarshalAs(UnmanagedType.BStr)] string bsCLSID);

        /// <summary>
        /// The string result is marshaled back from a BSTR, and the bool goes out as a COM
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FormatMessageW([In] bool vbReportEvent, [In] uint wEventType, [In] uint wEventID, [In] params object[] @params);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Close();
    }
}
