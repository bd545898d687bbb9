/*
 * Receives event calls from the cache manager and hands each one to a matching delegate field.
 * Each of the eight callbacks checks its own field and, when a delegate is set, calls it with the
 * same arguments; when none is set, the event is dropped silently. The fields start out null and
 * m_dwCookie starts at zero, so code in the assembly must assign the delegates that should receive
 * events.
 */
namespace WXCacheMgr {
    using System.Runtime.InteropServices;

    /// <summary>
    /// FHidden hides the class from type-library browsers, and ClassInterfaceType.None exposes it
    /// only through _ICacheMgrEvents.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ICacheMgrEvents_SinkHelper : _ICacheMgrEvents {
        /// <summary>
        /// Public so code outside the class can attach a handler; a multicast delegate here calls
        /// every handler combined into it.
        /// </summary>
        public _ICacheMgrEvents_OnCacheObjectUpdateStartedEventHandler m_OnCacheObjectUpdateStartedDelegate;
        public _ICacheMgrEvents_OnCacheObjectUpdatedEventHandler m_OnCacheObjectUpdatedDelegate;
        public _ICacheMgrEvents_OnCacheObjectUpdateCancelledEventHandler m_OnCacheObjectUpdateCancelledDelegate;
        public _ICacheMgrEvents_OnCacheObjectPropUpdatedEventHandler m_OnCacheObjectPropUpdatedDelegate;
        public _ICacheMgrEvents_OnCacheMgrExitedEventHandler m_OnCacheMgrExitedDelegate;
        public _ICacheMgrEvents_OnCacheGroupAddedEventHandler m_OnCacheGroupAddedDelegate;
        public _ICacheMgrEvents_OnCacheGroupRemovedEventHandler m_OnCacheGroupRemovedDelegate;
        public _ICacheMgrEvents_OnPropertyChangedEventHandler m_OnPropertyChangedDelegate;
        public int m_dwCookie;
        public void OnCacheObjectUpdateStarted(object pCacheObject) {
            // The null check lets an event arrive with no handler attached; invoking a null
            // delegate would throw NullReferenceException back into the caller.
            if (m_OnCacheObjectUpdateStartedDelegate != null) {
                m_OnCacheObjectUpdateStartedDelegate(pCacheObject);
            }
        }
        public void OnCacheObjectUpdated(object pCacheObject) {
            if (m_OnCacheObjectUpdatedDelegate != null) {
                m_OnCacheObjectUpdatedDelegate(pCacheObject);
            }
        }
        public void OnCacheObjectUpdateCancelled(object pCacheObject) {
            if (m_OnCacheObjectUpdateCancelledDelegate != null) {
                m_OnCacheObjectUpdateCancelledDelegate(pCacheObject);
            }
        }
        public void OnCacheObjectPropUpdated(object pCacheObject, string bsProperty) {
            if (m_OnCacheObjectPropUpdatedDelegate != null) {
                m_OnCacheObjectPropUpdatedDelegate(pCacheObject, bsProperty);
            }
        }
        public void OnCacheMgrExited() {
            if (m_OnCacheMgrExitedDelegate != null) {
                m_OnCacheMgrExitedDelegate();
            }
        }
        public void OnCacheGroupAdded(object pGroup) {
            if (m_OnCacheGroupAddedDelegate != null) {
                m_OnCacheGroupAddedDelegate(pGroup);
            }
        }
        public void OnCacheGroupRemoved(object pGroup) {
            if (m_OnCacheGroupRemovedDelegate != null) {
                m_OnCacheGroupRemovedDelegate(pGroup);
            }
        }
        /// <summary>
        /// All four arguments are forwarded unchanged; the values arrive as objects, so handlers
        /// must cast them.
        /// </summary>
        public void OnPropertyChanged(object sender, string propertyName, object from, object to) {
            if (m_OnPropertyChangedDelegate != null) {
                m_OnPropertyChangedDelegate(sender, propertyName, from, to);
            }
        }
        /// <summary>
        /// Internal, so only code in this assembly can create a sink; the explicit assignments
        /// repeat the defaults the runtime already gives these fields.
        /// </summary>
        internal _ICacheMgrEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnCacheObjectUpdateStartedDelegate = null;
            this.m_OnCacheObjectUpdatedDelegate = null;
            this.m_OnCacheObjectUpdateCancelledDelegate = null;
            this.m_OnCacheObjectPropUpdatedDelegate = null;
            this.m_OnCacheMgrExitedDelegate = null;
            this.m_OnCacheGroupAddedDelegate = null;
            this.m_OnCacheGroupRemovedDelegate = null;
            this.m_OnPropertyChangedDelegate = null;
        }
    }
}
