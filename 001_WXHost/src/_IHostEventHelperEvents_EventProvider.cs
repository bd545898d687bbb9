/*
 * Turns managed event subscriptions into COM connection-point advises on one source object. The
 * constructor keeps the source as a connection-point container, and the first handler added calls
 * Init, which finds the connection point for the event interface and starts the list of sinks.
 * Each added handler gets its own sink helper, advised on that point, and the sink keeps its
 * cookie for the later Unadvise. Removing a handler unadvises its sink, and removing the last one
 * releases the connection point and drops the list, so the next add starts over with Init. Adds
 * and removes lock on the instance, which serializes them.
 */
namespace WXHost
{
    /// <summary>
    /// _IHostEventHelperEvents_EventProvider
    /// Wires delegates for the events of _IHostEventHelperEvents to sink helpers
    /// that are advised on the underlying connection point.
    /// </summary>
    internal sealed partial class _IHostEventHelperEvents_EventProvider : WXHost._IHostEventHelperEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Both this field and m_aEventSinkHelpers are null before the first add and after the last
        /// remove; the accessors rely on both being null or both being set.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init () {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPT = null;
            // These bytes form the IID of the event interface whose connection point is asked for.
            System.Guid riid = new System.Guid(new byte[] {
                        14, 198, 91, 7, 106, 1, 97, 65, 181, 75, 164, 166, 
                        139, 142, 12, 183});
            m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCPT);
            m_ConnectionPoint = pCPT;
            // Init makes a fresh list each time because the last remove sets the list to null.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public event WXHost._IHostEventHelperEvents_OnHostExitedEventHandler OnHostExited { add {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) 
                {
                    Init();
                }
                // Every add advises a new sink, even for a handler that was already added. Adding
                // the same delegate twice gives two sinks, and each remove takes out only one of
                // them.
                WXHost._IHostEventHelperEvents_SinkHelper newSink = new WXHost._IHostEventHelperEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the sink is listed, so a failing Advise leaves the list
                // unchanged.
                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_OnHostExitedDelegate = value;
                m_aEventSinkHelpers.Add(newSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        remove {
            System.Threading.Monitor.Enter(this);
            try {
                // The list is null when no handler was added or the last one was removed; a remove
                // then does nothing.
                if ((m_aEventSinkHelpers != null)) 
                {
                    for (
                      int index = 0; 
                      index < m_aEventSinkHelpers.Count; 
                      index = index + 1) {
                        WXHost._IHostEventHelperEvents_SinkHelper sinkHelper = ((WXHost._IHostEventHelperEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // A sink holds only the delegate of the event it was added for, so sinks
                        // of OnHostStarted have a null exited delegate and are skipped here.
                        if (((sinkHelper.m_OnHostExitedDelegate != null) 
                                    && sinkHelper.m_OnHostExitedDelegate.Equals(value))) 
                        {
                            // Only the first matching sink is removed per call, and the break
                            // right after RemoveAt stops the loop from reading the shifted list.
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // For example, two added handlers give two sinks. Removing one leaves
                            // one sink and the point open; removing the second reaches zero here
                            // and frees the point.
                            if ((m_aEventSinkHelpers.Count == 0)) 
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        } }
        
        /// <summary>
        /// Same pattern as adding to OnHostExited: one advised sink per call, holding only the
        /// started delegate.
        /// </summary>
        public event WXHost._IHostEventHelperEvents_OnHostStartedEventHandler OnHostStarted { add {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) 
                {
                    Init();
                }
                WXHost._IHostEventHelperEvents_SinkHelper newSink = new WXHost._IHostEventHelperEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_OnHostStartedDelegate = value;
                m_aEventSinkHelpers.Add(newSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern as removing from OnHostExited, but it matches on the started delegate.
        /// </summary>
        remove {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) 
                {
                    for (
                      int index = 0; 
                      index < m_aEventSinkHelpers.Count; 
                      index = index + 1) {
                        WXHost._IHostEventHelperEvents_SinkHelper sinkHelper = ((WXHost._IHostEventHelperEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnHostStartedDelegate != null) 
                                    && sinkHelper.m_OnHostStartedDelegate.Equals(value))) 
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((m_aEventSinkHelpers.Count == 0)) 
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        } }

        /// <summary>
        /// The cast throws InvalidCastException when the object is not a connection-point
        /// container, so a bad source fails here rather than at the first add.
        /// </summary>
        public _IHostEventHelperEvents_EventProvider (object pointContainer) {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pointContainer));
        }
        
        #region IDisposable Members

        /// <summary>
        /// Tells the runtime not to finalize this instance; the provider has no finalizer of its own.
        /// </summary>
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }

        #endregion IDisposable Members
    }
}
