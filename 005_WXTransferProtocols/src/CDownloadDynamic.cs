using System.Runtime.InteropServices;

namespace WXTransferProtocols
{
    /// <summary>
    /// Coclass interface of the dynamic download: its default interface's IID, with the transfer
    /// events of its source interface.
    /// </summary>
    [Guid("EADD98A9-7382-4816-84DC-5DDA78908F00")]
    [CoClass(typeof(CDownloadDynamicClass))]
    [ComImport]
    public interface CDownloadDynamic : IDownloadDynamic, _ITransferEvents_Event
    {
    }
}
