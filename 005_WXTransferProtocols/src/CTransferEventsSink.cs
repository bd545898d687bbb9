using System.Runtime.InteropServices;

namespace WXTransferProtocols
{
    /// <summary>
    /// Coclass interface of the native transfer-events sink; its default interface is the event
    /// interface itself.
    /// </summary>
    [Guid("2BAD95B6-BF77-4A4A-BE05-DB10BA801D1E")]
    [CoClass(typeof(CTransferEventsSinkClass))]
    [ComImport]
    public interface CTransferEventsSink : _ITransferEvents
    {
    }
}
