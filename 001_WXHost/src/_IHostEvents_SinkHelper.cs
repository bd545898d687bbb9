/*
 * Implements the _IHostEvents callbacks in managed code: each of the six methods passes its
 * argument unchanged to the matching delegate field, and does nothing when that field is null.
 * Because each event has one plain delegate field, setting it replaces the handler instead of
 * adding one. The fields and m_dwCookie are public so the code that creates and registers the sink
 * can fill them.
 */
using System.Runtime.InteropServices;

namespace WXHost
{
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IHostEvents_SinkHelper : _IHostEvents
    {
        public _IHostEvents_TaskStartedEventHandler m_TaskStartedDelegate;

        public _IHostEvents_TaskPausedEventHandler m_TaskPausedDelegate;

        public _IHostEvents_TaskResumedEventHandler m_TaskResumedDelegate;

        public _IHostEvents_TaskExitedEventHandler m_TaskExitedDelegate;

        public _IHostEvents_HostExitedEventHandler m_HostExitedDelegate;

        public _IHostEvents_TaskStateChangeEventHandler m_TaskStateChangeDelegate;

        /// <summary>
        /// Starts at 0 and is left for the registering code; nothing in this class reads or changes
        /// it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// pTask arrives typed as object, so handlers must cast it themselves; the null check means
        /// an unset handler drops the event silently.
        /// </summary>
        public void TaskStarted(object pTask)
        {
            if (m_TaskStartedDelegate != null)
            {
                m_TaskStartedDelegate(pTask);
                return;
            }
        }

        public void TaskPaused(object pTask)
        {
            if (m_TaskPausedDelegate != null)
            {
                m_TaskPausedDelegate(pTask);
                return;
            }
        }

        public void TaskResumed(object pTask)
        {
            if (m_TaskResumedDelegate != null)
            {
                m_TaskResumedDelegate(pTask);
                return;
            }
        }

        public void TaskExited(object pTask)
        {
            if (m_TaskExitedDelegate != null)
            {
                m_TaskExitedDelegate(pTask);
                return;
            }
        }

        public void HostExited(object pHost)
        {
            if (m_HostExitedDelegate != null)
            {
                m_HostExitedDelegate(pHost);
                return;
            }
        }

        public void TaskStateChange(object pTask)
        {
            if (m_TaskStateChangeDelegate != null)
            {
                m_TaskStateChangeDelegate(pTask);
                return;
            }
        }

        /// <summary>
        /// The internal constructor restricts creation to this assembly, and every delegate starts
        /// null so a fresh sink ignores all six events until one is assigned.
        /// </summary>
        internal _IHostEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_TaskStartedDelegate = null;
            m_TaskPausedDelegate = null;
            m_TaskResumedDelegate = null;
            m_TaskExitedDelegate = null;
            m_HostExitedDelegate = null;
            m_TaskStateChangeDelegate = null;
        }
    }
}
