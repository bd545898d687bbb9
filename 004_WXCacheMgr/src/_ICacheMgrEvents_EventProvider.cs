/*
 * Connects .NET handlers to a COM event source: each handler added to one of the eight events gets
 * its own sink helper, advised on a connection point taken from the container passed to the
 * constructor. Removing that handler finds the matching helper and unadvises it. The constructor
 * only stores the container; Init creates the connection point and the helper list on the first
 * add, and both are dropped together when the last helper of any event is removed, so a later add
 * starts the cycle again. Every add and remove accessor shares these three fields and locks on the
 * provider instance.
 */
namespace WXCacheMgr {
    
    
    internal sealed partial class _ICacheMgrEvents_EventProvider : _ICacheMgrEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Set once by the constructor and read again by Init whenever the connection point has
        /// been released, so it must still be a usable container at every later first subscription.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One sink helper per successful Advise, in the order handlers were added; null before the
        /// first add and again after the last removal.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means no sink is advised; add accessors test it to decide whether Init must run,
        /// and removing the last helper releases it and sets it back to null.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Callers run this under the lock and only while m_ConnectionPoint is null, which in the
        /// shown accessors happens only when the helper list is also null, so the fresh list never
        /// drops a registered helper.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPT = default(System.Runtime.InteropServices.ComTypes.IConnectionPoint);
            System.Guid riid = System.Guid.Empty;
            // The Guid built from these bytes is the interface id that FindConnectionPoint matches
            // against the container's connection points; changing any byte makes the lookup look
            // for a different interface.
            riid = new System.Guid(new byte[] {78,239,7,16,1,26,35,76,156,55,193,234,162,35,71,58});
            // Through the ComTypes interface a failing HRESULT comes back as an exception, which
            // leaves the add accessor before any field has been changed.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCPT);
            // Stored only after the lookup returned, so a failed lookup leaves the field null and
            // the next add tries Init again.
            this.m_ConnectionPoint = pCPT;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// OnCacheObjectUpdateStarted
        ///</summary>
        public event _ICacheMgrEvents_OnCacheObjectUpdateStartedEventHandler OnCacheObjectUpdateStarted {
            // Every add makes a new helper and a separate Advise, even when the same delegate is
            // added twice, and stores the delegate only in this event's field of the helper, which
            // is the field the matching remove accessor compares.
            add {
                // Locking on the provider serializes all sixteen accessors, so Init, Advise and
                // the list changes of one call never interleave with another's.
                lock (this) {
                    int cookie = 0;
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = new WXCacheMgr._ICacheMgrEvents_SinkHelper();
                    // Advise returns the cookie that Unadvise needs later; if it throws, the
                    // helper is never added, so the list holds only advised sinks.
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    // The cookie is kept on the helper itself, because remove finds a helper by
                    // its delegate and then needs this value to unadvise it.
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnCacheObjectUpdateStartedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            // Removes at most one helper: the first whose delegate for this event equals value.
            // Example: adding handler h twice yields helpers with cookies c1 and c2; one removal
            // unadvises c1 only, and a second removal unadvises c2, empties the list and releases
            // the connection point. A handler never added does nothing.
            remove {
                lock (this) {
                    // The list is null before any add and after the last removal; skipping then
                    // keeps remove from using a connection point that is null.
                    if ((this.m_aEventSinkHelpers != null)) {
                        int index = 0;
                        for (
                        ; (index < this.m_aEventSinkHelpers.Count); index = (index + 1)) {
                            WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = ((WXCacheMgr._ICacheMgrEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // The null test skips helpers created for other events, whose field
                            // for this event was never set; delegate Equals compares type, target
                            // and method, so an equal delegate built separately from the added one
                            // still matches.
                            if (((sinkHelper.m_OnCacheObjectUpdateStartedDelegate != null) 
                                        && sinkHelper.m_OnCacheObjectUpdateStartedDelegate.Equals(value))) {
                                // The loop breaks right after this removal, so the shift of later
                                // entries to lower indices never affects the iteration.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Count covers helpers of all eight events, so the connection
                                // point is released only when no handler of any event remains;
                                // both fields then return to their state before the first add.
                                if ((this.m_aEventSinkHelpers.Count == 0)) {
                                    // ReleaseComObject drops the runtime wrapper's reference to
                                    // the connection point now rather than at garbage collection.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // One helper removed per call matches the one helper each add
                                // created.
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// OnCacheObjectUpdated
        ///</summary>
        public event _ICacheMgrEvents_OnCacheObjectUpdatedEventHandler OnCacheObjectUpdated {
            // Helpers of every event share one list and one connection point, so a handler here
            // keeps the point alive even after all OnCacheObjectUpdateStarted handlers are
            // removed.
            add {
                lock (this) {
                    int cookie = 0;
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = new WXCacheMgr._ICacheMgrEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnCacheObjectUpdatedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            // Only helpers whose updated-delegate field matches are candidates, so this accessor
            // never unadvises a sink added through another event, even for the same target and
            // method.
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int index = 0;
                        for (
                        ; (index < this.m_aEventSinkHelpers.Count); index = (index + 1)) {
                            WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = ((WXCacheMgr._ICacheMgrEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnCacheObjectUpdatedDelegate != null) 
                                        && sinkHelper.m_OnCacheObjectUpdatedDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((this.m_aEventSinkHelpers.Count == 0)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
        /// OnCacheObjectUpdateCancelled
        ///</summary>
        public event _ICacheMgrEvents_OnCacheObjectUpdateCancelledEventHandler OnCacheObjectUpdateCancelled {
            // Each subscription is a separate advise, so the source holds one sink per added
            // handler, duplicates included.
            add {
                lock (this) {
                    int cookie = 0;
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = new WXCacheMgr._ICacheMgrEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnCacheObjectUpdateCancelledDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            // The list scan is linear in the number of subscriptions across all events, not only
            // this one.
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int index = 0;
                        for (
                        ; (index < this.m_aEventSinkHelpers.Count); index = (index + 1)) {
                            WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = ((WXCacheMgr._ICacheMgrEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnCacheObjectUpdateCancelledDelegate != null) 
                                        && sinkHelper.m_OnCacheObjectUpdateCancelledDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Reaching zero here can follow removals done through other
                                // events' accessors, since the count is shared.
                                if ((this.m_aEventSinkHelpers.Count == 0)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
        /// OnCacheObjectPropUpdated
        ///</summary>
        public event _ICacheMgrEvents_OnCacheObjectPropUpdatedEventHandler OnCacheObjectPropUpdated {
            // Init runs here whenever every earlier subscription of every event has been removed,
            // so the connection point is looked up again from the stored container.
            add {
                lock (this) {
                    int cookie = 0;
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = new WXCacheMgr._ICacheMgrEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnCacheObjectPropUpdatedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            // A delegate added through a different event is not found here even if it equals
            // value, because only this event's field is compared.
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int index = 0;
                        for (
                        ; (index < this.m_aEventSinkHelpers.Count); index = (index + 1)) {
                            WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = ((WXCacheMgr._ICacheMgrEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnCacheObjectPropUpdatedDelegate != null) 
                                        && sinkHelper.m_OnCacheObjectPropUpdatedDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((this.m_aEventSinkHelpers.Count == 0)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
        /// OnCacheMgrExited
        ///</summary>
        public event _ICacheMgrEvents_OnCacheMgrExitedEventHandler OnCacheMgrExited {
            // The lock object is the provider itself, so any other code that locks the same
            // instance also blocks subscriptions.
            add {
                lock (this) {
                    int cookie = 0;
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = new WXCacheMgr._ICacheMgrEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnCacheMgrExitedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            // Removing while the list is null, for example before any add, returns without
            // touching the connection point.
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int index = 0;
                        for (
                        ; (index < this.m_aEventSinkHelpers.Count); index = (index + 1)) {
                            WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = ((WXCacheMgr._ICacheMgrEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnCacheMgrExitedDelegate != null) 
                                        && sinkHelper.m_OnCacheMgrExitedDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise takes the cookie that Advise returned for this very
                                // helper.
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((this.m_aEventSinkHelpers.Count == 0)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
        /// OnCacheGroupAdded
        ///</summary>
        public event _ICacheMgrEvents_OnCacheGroupAddedEventHandler OnCacheGroupAdded {
            // A handler added here counts toward keeping the shared connection point advised.
            add {
                lock (this) {
                    int cookie = 0;
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = new WXCacheMgr._ICacheMgrEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnCacheGroupAddedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            // Matching uses only the group-added field, set solely by the add accessor above.
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int index = 0;
                        for (
                        ; (index < this.m_aEventSinkHelpers.Count); index = (index + 1)) {
                            WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = ((WXCacheMgr._ICacheMgrEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnCacheGroupAddedDelegate != null) 
                                        && sinkHelper.m_OnCacheGroupAddedDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((this.m_aEventSinkHelpers.Count == 0)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
        /// OnCacheGroupRemoved
        ///</summary>
        public event _ICacheMgrEvents_OnCacheGroupRemovedEventHandler OnCacheGroupRemoved {
            // Same lazy Init: the first add after a full teardown fetches a new connection point.
            add {
                lock (this) {
                    int cookie = 0;
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = new WXCacheMgr._ICacheMgrEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnCacheGroupRemovedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            // Removing a handler that was added twice needs two calls, one per helper.
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int index = 0;
                        for (
                        ; (index < this.m_aEventSinkHelpers.Count); index = (index + 1)) {
                            WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = ((WXCacheMgr._ICacheMgrEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnCacheGroupRemovedDelegate != null) 
                                        && sinkHelper.m_OnCacheGroupRemovedDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((this.m_aEventSinkHelpers.Count == 0)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
        /// OnPropertyChanged
        ///</summary>
        public event _ICacheMgrEvents_OnPropertyChangedEventHandler OnPropertyChanged {
            // Added handlers are never merged; each keeps its own helper and cookie.
            add {
                lock (this) {
                    int cookie = 0;
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = new WXCacheMgr._ICacheMgrEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_OnPropertyChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            // When this removal empties the shared list, both fields are reset and the next add of
            // any event calls Init.
            remove {
                lock (this) {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int index = 0;
                        for (
                        ; (index < this.m_aEventSinkHelpers.Count); index = (index + 1)) {
                            WXCacheMgr._ICacheMgrEvents_SinkHelper sinkHelper = ((WXCacheMgr._ICacheMgrEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnPropertyChangedDelegate != null) 
                                        && sinkHelper.m_OnPropertyChangedDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((this.m_aEventSinkHelpers.Count == 0)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
        ///Constructor for the interface implementations' event provider class.</summary>
        public _ICacheMgrEvents_EventProvider(object container) {
            // The cast fails with InvalidCastException when container does not implement
            // IConnectionPointContainer; a null container passes the cast and fails only when Init
            // calls FindConnectionPoint.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        ///Release resources.</summary>
        public void Dispose() {
            // The provider has no finalizer of its own, so there is no cleanup to run here.
            System.GC.SuppressFinalize(this);
        }
    }
}
