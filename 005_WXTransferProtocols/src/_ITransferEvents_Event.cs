using System.Runtime.InteropServices;

namespace WXTransferProtocols
{
    /// <summary>
    /// Managed view of the transfer events: the provider advises a sink on the source's connection
    /// point for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_ITransferEvents), typeof(_ITransferEvents_EventProvider))]
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ITransferEvents_Event
    {
        event _ITransferEvents_OnStartEventHandler OnStart;

        event _ITransferEvents_OnProgressEventHandler OnProgress;

        event _ITransferEvents_OnCompleteEventHandler OnComplete;

        event _ITransferEvents_OnPauseEventHandler OnPause;

        event _ITransferEvents_OnResumeEventHandler OnResume;

        event _ITransferEvents_OnCancelEventHandler OnCancel;

        event _ITransferEvents_OnMessageEventHandler OnMessage;
    }
}
