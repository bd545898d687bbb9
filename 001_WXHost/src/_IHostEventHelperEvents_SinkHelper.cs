/*
 * Receives calls on the _IHostEventHelperEvents interface and forwards each to a delegate held in
 * a public field; when a field is null the call is ignored. Assigning a field replaces any earlier
 * handler.
 */
using System.Runtime.InteropServices;

namespace WXHost
{
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IHostEventHelperEvents_SinkHelper : _IHostEventHelperEvents
    {
        public _IHostEventHelperEvents_OnHostExitedEventHandler m_OnHostExitedDelegate;

        public _IHostEventHelperEvents_OnHostStartedEventHandler m_OnHostStartedDelegate;

        /// <summary>
        /// The constructor sets this to 0, and this class never reads it.
        /// </summary>
        public int m_dwCookie;

        public void OnHostExited()
        {
            if (m_OnHostExitedDelegate != null)
            {
                m_OnHostExitedDelegate();
                return;
            }
        }

        public void OnHostStarted()
        {
            if (m_OnHostStartedDelegate != null)
            {
                m_OnHostStartedDelegate();
                return;
            }
        }

        internal _IHostEventHelperEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnHostExitedDelegate = null;
            m_OnHostStartedDelegate = null;
        }
    }
}
