/*
 * Bridges COM event calls to managed delegates. The class implements _ITransferEvents, and each
 * method passes its arguments unchanged to the matching m_On...Delegate field when that field is
 * set, and otherwise does nothing. The fields are public, so the code that builds a helper can
 * assign the delegates and set m_dwCookie directly.
 */
using System.Runtime.InteropServices;

namespace WXTransferProtocols
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ITransferEvents_SinkHelper : _ITransferEvents
    {
        public _ITransferEvents_OnStartEventHandler m_OnStartDelegate;

        public _ITransferEvents_OnProgressEventHandler m_OnProgressDelegate;

        public _ITransferEvents_OnCompleteEventHandler m_OnCompleteDelegate;

        public _ITransferEvents_OnPauseEventHandler m_OnPauseDelegate;

        public _ITransferEvents_OnResumeEventHandler m_OnResumeDelegate;

        public _ITransferEvents_OnCancelEventHandler m_OnCancelDelegate;

        public _ITransferEvents_OnMessageEventHandler m_OnMessageDelegate;

        /// <summary>
        /// Public int that the constructor sets to 0 and that no method here reads.
        /// </summary>
        public int m_dwCookie;

        public void OnStart(object pTask, double contentLength)
        {
            // The null check drops an event that has no handler instead of throwing a
            // NullReferenceException, and every callback below follows the same pattern.
            if (this.m_OnStartDelegate != null)
            {
                this.m_OnStartDelegate(pTask, contentLength);
            }
        }

        public void OnProgress(object pTask, double bytesTransferred, double totalBytes, int downloadSpeed)
        {
            if (this.m_OnProgressDelegate != null)
            {
                this.m_OnProgressDelegate(pTask, bytesTransferred, totalBytes, downloadSpeed);
            }
        }

        public void OnComplete(object pTask)
        {
            if (this.m_OnCompleteDelegate != null)
            {
                this.m_OnCompleteDelegate(pTask);
            }
        }

        public void OnPause(object pTask)
        {
            if (this.m_OnPauseDelegate != null)
            {
                this.m_OnPauseDelegate(pTask);
            }
        }

        public void OnResume(object pTask)
        {
            if (this.m_OnResumeDelegate != null)
            {
                this.m_OnResumeDelegate(pTask);
            }
        }

        public void OnCancel(object pTask, int nTransferHRESULT)
        {
            if (this.m_OnCancelDelegate != null)
            {
                this.m_OnCancelDelegate(pTask, nTransferHRESULT);
            }
        }

        public void OnMessage(object pTask, string bsMsg)
        {
            if (this.m_OnMessageDelegate != null)
            {
                this.m_OnMessageDelegate(pTask, bsMsg);
            }
        }

        /// <summary>
        /// Being internal, the constructor can only be called from this assembly. With every
        /// delegate null, each callback does nothing until a field is assigned.
        /// </summary>
        internal _ITransferEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnStartDelegate = null;
            this.m_OnProgressDelegate = null;
            this.m_OnCompleteDelegate = null;
            this.m_OnPauseDelegate = null;
            this.m_OnResumeDelegate = null;
            this.m_OnCancelDelegate = null;
            this.m_OnMessageDelegate = null;
        }
    }
}
