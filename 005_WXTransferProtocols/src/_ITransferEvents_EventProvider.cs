/*
 * Bridges COM connection-point callbacks from a source object to .NET delegates for seven transfer
 * notifications: start, progress, complete, pause, resume, cancel and message. The constructor
 * keeps the source as an IConnectionPointContainer. The first handler added for any of the events
 * looks up one connection point for the event interface, and later adds reuse it. Each added
 * handler gets its own sink helper, advised separately with its own cookie, and all helpers sit in
 * one shared list. Removing a handler unadvises its helper's cookie; when that helper was the last
 * in the list, the connection point is released and the next add starts again from lookup.
 */
namespace WXTransferProtocols
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _ITransferEvents_EventProvider : _ITransferEvents_Event, IDisposable
    {
        /// <summary>
        /// Source object cast in the constructor; Init is the only place it is used, to look up the
        /// connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Shared by all seven events, so removing an OnStart handler can end the connection that
        /// OnMessage handlers also rely on. Each add sets only one delegate field on its new
        /// helper, and the remove accessors use that field to tell which event a helper belongs to.
        /// Null before the first add and again after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value here marks the provider as not connected, and every add accessor tests it
        /// to decide whether to run Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only inside an add accessor's lock, when no connection point is held. The list is
        /// created only after the lookup returns, so a failed lookup, which the interop call raises
        /// as an exception, leaves both fields null and the next add tries again.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pCPT = null;
            // These bytes are the interface id that the connection point is requested by; the
            // source must expose a connection point for exactly this id.
            Guid iid = new Guid(new byte[] { 
                0xb6, 0x95, 0xad, 0x2b, 0x77, 0xbf, 0x4a, 0x4a, 190, 5, 0xdb, 0x10, 0xba, 0x80, 0x1d, 0x1e
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out pCPT);
            this.m_ConnectionPoint = pCPT;
            // A fresh list replaces any earlier one, which is already null after the last remove
            // reset it.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Every add registers a separate COM sink, so adding the same delegate twice advises twice
        /// and the source calls it twice per notification; each remove takes away only the first
        /// matching helper.
        /// </summary>
        public event _ITransferEvents_OnStartEventHandler OnStart
        {
            add
            {
                // One lock covers adds and removes for all seven events because they share the
                // connection point and the helper list.
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _ITransferEvents_SinkHelper helper = new _ITransferEvents_SinkHelper();
                    int pdwCookie = 0;
                    // The COM source keeps the helper and calls it back. The returned cookie is
                    // the only handle Unadvise accepts, so it is stored on the helper.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_OnStartDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    // Removing when nothing was ever added, or after everything was removed, does
                    // nothing.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // The count is read before any removal. The loop breaks right after
                        // RemoveAt, so shifted indexes are never visited.
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _ITransferEvents_SinkHelper helper = (_ITransferEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // Delegate equality compares target and method, so a newly built
                            // delegate for the same method and instance still matches. Helpers
                            // registered for other events have null in this field and are skipped.
                            if ((helper.m_OnStartDelegate != null) && helper.m_OnStartDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: with one OnStart and one OnProgress helper, count is 2,
                                // so removing OnStart keeps the connection. Removing OnProgress
                                // next sees count 1 and releases it.
                                if (count <= 1)
                                {
                                    // Releasing drops this runtime callable wrapper's reference to
                                    // the connection point. Nulling both fields returns the
                                    // provider to its unconnected state.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same add and remove pattern as OnStart, keyed on the helper's progress delegate.
        /// </summary>
        public event _ITransferEvents_OnProgressEventHandler OnProgress
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _ITransferEvents_SinkHelper helper = new _ITransferEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only the progress field is set, so this helper is matched only by OnProgress
                    // removal.
                    helper.m_OnProgressDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _ITransferEvents_SinkHelper helper = (_ITransferEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // Matching checks the progress field alone, so a delegate added to a
                            // different event is not found here.
                            if ((helper.m_OnProgressDelegate != null) && helper.m_OnProgressDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the other events, keyed on the helper's completion delegate.
        /// </summary>
        public event _ITransferEvents_OnCompleteEventHandler OnComplete
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _ITransferEvents_SinkHelper helper = new _ITransferEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only the completion field is set on this helper.
                    helper.m_OnCompleteDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _ITransferEvents_SinkHelper helper = (_ITransferEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // Helpers for the other six events have null here and are passed over.
                            if ((helper.m_OnCompleteDelegate != null) && helper.m_OnCompleteDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the other events, keyed on the helper's pause delegate.
        /// </summary>
        public event _ITransferEvents_OnPauseEventHandler OnPause
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _ITransferEvents_SinkHelper helper = new _ITransferEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only the pause field is set on this helper.
                    helper.m_OnPauseDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _ITransferEvents_SinkHelper helper = (_ITransferEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // Helpers for the other six events have null here and are passed over.
                            if ((helper.m_OnPauseDelegate != null) && helper.m_OnPauseDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the other events, keyed on the helper's resume delegate.
        /// </summary>
        public event _ITransferEvents_OnResumeEventHandler OnResume
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _ITransferEvents_SinkHelper helper = new _ITransferEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only the resume field is set on this helper.
                    helper.m_OnResumeDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _ITransferEvents_SinkHelper helper = (_ITransferEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // Helpers for the other six events have null here and are passed over.
                            if ((helper.m_OnResumeDelegate != null) && helper.m_OnResumeDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the other events, keyed on the helper's cancel delegate.
        /// </summary>
        public event _ITransferEvents_OnCancelEventHandler OnCancel
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _ITransferEvents_SinkHelper helper = new _ITransferEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only the cancel field is set on this helper.
                    helper.m_OnCancelDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _ITransferEvents_SinkHelper helper = (_ITransferEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // Helpers for the other six events have null here and are passed over.
                            if ((helper.m_OnCancelDelegate != null) && helper.m_OnCancelDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the other events, keyed on the helper's message delegate.
        /// </summary>
        public event _ITransferEvents_OnMessageEventHandler OnMessage
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _ITransferEvents_SinkHelper helper = new _ITransferEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only the message field is set on this helper.
                    helper.m_OnMessageDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _ITransferEvents_SinkHelper helper = (_ITransferEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // Helpers for the other six events have null here and are passed over.
                            if ((helper.m_OnMessageDelegate != null) && helper.m_OnMessageDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// No COM call is made here. The connection point is looked up only when the first handler
        /// is added. The explicit cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public _ITransferEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Suppresses finalization; the provider has no finalizer of its own to run first.
        /// </summary>
        public void Dispose()
        {
            // Dispose does not unadvise helpers or release the connection point; those happen only
            // through the remove accessors.
            GC.SuppressFinalize(this);
        }
    }
}
