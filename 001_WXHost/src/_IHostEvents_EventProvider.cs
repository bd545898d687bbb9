/*
 * Connects .NET event handlers to a COM object's connection point for one event interface, so that
 * callbacks from the COM side reach the subscribed delegates. The constructor only stores the
 * container. The first handler added calls Init, which finds the connection point and creates the
 * sink list. Each add then registers its own sink helper with Advise and keeps the returned
 * cookie. Each remove finds the matching sink and calls Unadvise. Removing the last sink releases
 * the connection point and returns the object to its unconnected state. All six events share these
 * fields, and every accessor locks on this instance.
 */
namespace WXHost
{
    /// <summary>
    ///_IHostEvents_EventProvider
    ///This class implements the strongly typed connection point container that is
    ///used to consume and manage events for WXHost._IHostEvents. Advising instances of this
    ///interface off of this object simply causes calls to be wired-up/unwired between
    ///This container and the underlying connection point.
    ///</summary>
    internal sealed partial class _IHostEvents_EventProvider : WXHost._IHostEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor. Init asks it for the connection point each time the
        /// provider goes from unconnected to connected.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add, across all six events. It is null before the
        /// first add and again after the last sink is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value here means "not connected". Every add accessor tests this field to decide
        /// whether Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only while m_ConnectionPoint is null. After a full teardown it runs again on the
        /// next add, so the provider can reconnect after all handlers were removed.
        /// </summary>
        private void Init () {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPT = null;
            // The interface identifier of the event interface whose connection point is requested.
            // It is passed by ref because the ComTypes signature of FindConnectionPoint declares
            // it that way.
            System.Guid riid = new System.Guid(new byte[] {
                        52, 228, 225, 134, 5, 234, 29, 73, 132, 125, 25, 166, 
                        161, 64, 121, 148});
            m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCPT);
            m_ConnectionPoint = pCPT;
            // A fresh list is created on every connection, replacing the null left by the last
            // removal.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Adding the same delegate twice creates two separate sinks and two Advise calls. Each
        /// later remove takes away only one of them.
        /// </summary>
        public event WXHost._IHostEvents_TaskStartedEventHandler TaskStarted { add {
            // The lock on this is shared by every add and remove of all six events, so the
            // connection point and the list change together and never half-updated.
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) 
                {
                    Init();
                }
                WXHost._IHostEvents_SinkHelper newSink = new WXHost._IHostEvents_SinkHelper();
                int cookie = 0;
                // The connection point returns a cookie that identifies this sink's connection.
                // The cookie is stored on the sink because Unadvise needs it later. If Advise
                // throws, the sink is never added to the list.
                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_TaskStartedDelegate = value;
                // The sink is listed only after Advise succeeded, so every entry in the list has a
                // valid cookie.
                m_aEventSinkHelpers.Add(newSink);
            }
            finally {
                // The lock is released in finally, so an exception from Init or Advise leaves the
                // monitor free for later calls.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // Removing a delegate that was never added, or a null delegate, matches nothing and
        // changes nothing. Sinks created by other events leave this delegate field null, so the
        // null test skips them.
        remove {
            System.Threading.Monitor.Enter(this);
            try {
                // The null test covers removal before any add, or after the last sink was already
                // removed.
                if ((m_aEventSinkHelpers != null)) 
                {
                    for (
                      int index = 0; 
                      index < m_aEventSinkHelpers.Count; 
                      index = index + 1) {
                        WXHost._IHostEvents_SinkHelper sinkHelper = ((WXHost._IHostEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_TaskStartedDelegate != null) 
                                    && sinkHelper.m_TaskStartedDelegate.Equals(value))) 
                        {
                            // The entry is taken out of the list before Unadvise, and the loop
                            // breaks right after. The index shift from RemoveAt therefore never
                            // skips an entry, and only the first matching sink is removed.
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: add TaskStarted, then TaskPaused, and the count is 2.
                            // Removing TaskStarted leaves 1, and the provider stays connected.
                            // Removing TaskPaused leaves 0, which releases the connection point
                            // and nulls both fields, so the next add runs Init again.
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
        /// Same add pattern as TaskStarted. The delegate is stored in the sink's TaskPaused field,
        /// which remove later compares against.
        /// </summary>
        public event WXHost._IHostEvents_TaskPausedEventHandler TaskPaused { add {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) 
                {
                    Init();
                }
                WXHost._IHostEvents_SinkHelper newSink = new WXHost._IHostEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_TaskPausedDelegate = value;
                m_aEventSinkHelpers.Add(newSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // Matches only sinks whose TaskPaused field is set. Sinks for other events in the shared
        // list are passed over.
        remove {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) 
                {
                    for (
                      int index = 0; 
                      index < m_aEventSinkHelpers.Count; 
                      index = index + 1) {
                        WXHost._IHostEvents_SinkHelper sinkHelper = ((WXHost._IHostEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_TaskPausedDelegate != null) 
                                    && sinkHelper.m_TaskPausedDelegate.Equals(value))) 
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Teardown happens when the shared list empties, no matter which
                            // event's handler was removed last.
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
        /// Same pattern, with the delegate kept in the sink's TaskResumed field.
        /// </summary>
        public event WXHost._IHostEvents_TaskResumedEventHandler TaskResumed { add {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) 
                {
                    Init();
                }
                WXHost._IHostEvents_SinkHelper newSink = new WXHost._IHostEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_TaskResumedDelegate = value;
                m_aEventSinkHelpers.Add(newSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // Compares only the TaskResumed field of each sink. Only the first equal match is
        // unadvised.
        remove {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) 
                {
                    for (
                      int index = 0; 
                      index < m_aEventSinkHelpers.Count; 
                      index = index + 1) {
                        WXHost._IHostEvents_SinkHelper sinkHelper = ((WXHost._IHostEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_TaskResumedDelegate != null) 
                                    && sinkHelper.m_TaskResumedDelegate.Equals(value))) 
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
        /// Same pattern, with the delegate kept in the sink's TaskExited field.
        /// </summary>
        public event WXHost._IHostEvents_TaskExitedEventHandler TaskExited { add {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) 
                {
                    Init();
                }
                WXHost._IHostEvents_SinkHelper newSink = new WXHost._IHostEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_TaskExitedDelegate = value;
                m_aEventSinkHelpers.Add(newSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // Compares only the TaskExited field of each sink, and tears down the connection when the
        // list becomes empty.
        remove {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) 
                {
                    for (
                      int index = 0; 
                      index < m_aEventSinkHelpers.Count; 
                      index = index + 1) {
                        WXHost._IHostEvents_SinkHelper sinkHelper = ((WXHost._IHostEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_TaskExitedDelegate != null) 
                                    && sinkHelper.m_TaskExitedDelegate.Equals(value))) 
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
        /// Same pattern, with the delegate kept in the sink's HostExited field.
        /// </summary>
        public event WXHost._IHostEvents_HostExitedEventHandler HostExited { add {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) 
                {
                    Init();
                }
                WXHost._IHostEvents_SinkHelper newSink = new WXHost._IHostEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_HostExitedDelegate = value;
                m_aEventSinkHelpers.Add(newSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // Compares only the HostExited field of each sink. Removing an unknown delegate leaves the
        // connection as it is.
        remove {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) 
                {
                    for (
                      int index = 0; 
                      index < m_aEventSinkHelpers.Count; 
                      index = index + 1) {
                        WXHost._IHostEvents_SinkHelper sinkHelper = ((WXHost._IHostEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_HostExitedDelegate != null) 
                                    && sinkHelper.m_HostExitedDelegate.Equals(value))) 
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
        /// Same pattern, with the delegate kept in the sink's TaskStateChange field.
        /// </summary>
        public event WXHost._IHostEvents_TaskStateChangeEventHandler TaskStateChange { add {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) 
                {
                    Init();
                }
                WXHost._IHostEvents_SinkHelper newSink = new WXHost._IHostEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(newSink, out cookie);
                newSink.m_dwCookie = cookie;
                newSink.m_TaskStateChangeDelegate = value;
                m_aEventSinkHelpers.Add(newSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        // Compares only the TaskStateChange field of each sink. The lock is held throughout, as in
        // every other accessor.
        remove {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) 
                {
                    for (
                      int index = 0; 
                      index < m_aEventSinkHelpers.Count; 
                      index = index + 1) {
                        WXHost._IHostEvents_SinkHelper sinkHelper = ((WXHost._IHostEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_TaskStateChangeDelegate != null) 
                                    && sinkHelper.m_TaskStateChangeDelegate.Equals(value))) 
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
        /// Does not connect. The cast fails with InvalidCastException if the object does not
        /// implement IConnectionPointContainer, and nothing else happens until the first handler is
        /// added.
        /// </summary>
        public _IHostEvents_EventProvider (object pointContainer) {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pointContainer));
        }
        
        #region IDisposable Members

        /// <summary>
        /// Tells the runtime not to finalize this instance; the provider has no finalizer of its own.
        /// </summary>
        public void Dispose()
        {
            // Sinks and the connection point are released only when the last handler is removed
            // through a remove accessor, not by this method.
            System.GC.SuppressFinalize(this);
        }

        #endregion IDisposable Members
    }
}
