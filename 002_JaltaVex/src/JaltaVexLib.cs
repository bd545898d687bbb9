/*
 * Defines three sealed classes that act as COM event receivers; each implements one event
 * interface and keeps an integer cookie field. The largest, for the manager events, holds one
 * public delegate field per event. Every interface method checks its field and, when it is set,
 * calls it with the arguments unchanged, so an event with no assigned handler is dropped without
 * error. The two smaller helpers carry only the cookie, which is set to zero at construction.
 */
namespace JaltaVex
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;
    
    
    
    /// <summary>
    /// ClassInterfaceType.None stops a class interface from being generated, so COM sees this
    /// object only through the interfaces it implements. FHidden marks the type as hidden in type
    /// library browsers.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IRSSMgrEvents_SinkHelper : _IRSSMgrEvents {
        
        /// <summary>
        /// Public and zero after construction; nothing in this class reads or writes it after that.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Each delegate field is public and assigned directly by callers, and a null field means
        /// the matching event is ignored. If a combined multicast delegate is assigned, every
        /// target runs in order for one event.
        /// </summary>
        public _IRSSMgrEvents_OnTransferStartedEventHandler m_OnTransferStartedDelegate;
        
        public _IRSSMgrEvents_OnEnclosureCompleteEventHandler m_OnEnclosureCompleteDelegate;
        
        public _IRSSMgrEvents_OnPausedEventHandler m_OnPausedDelegate;
        
        public _IRSSMgrEvents_OnResumedEventHandler m_OnResumedDelegate;
        
        public _IRSSMgrEvents_OnStoppedEventHandler m_OnStoppedDelegate;
        
        public _IRSSMgrEvents_OnSuspendedEventHandler m_OnSuspendedDelegate;
        
        public _IRSSMgrEvents_OnItemAddedEventHandler m_OnItemAddedDelegate;
        
        public _IRSSMgrEvents_OnItemRemovedEventHandler m_OnItemRemovedDelegate;
        
        public _IRSSMgrEvents_OnStopAddInEventHandler m_OnStopAddInDelegate;
        
        public _IRSSMgrEvents_OnPlayItemEventHandler m_OnPlayItemDelegate;
        
        public _IRSSMgrEvents_OnPlayChannelEventHandler m_OnPlayChannelDelegate;
        
        public _IRSSMgrEvents_OnObjectUpdatedEventHandler m_OnObjectUpdatedDelegate;
        
        /// <summary>
        /// Both arguments are forwarded as received and typed only as object, so handlers must cast
        /// them themselves. If a handler throws, the exception propagates out of this method
        /// instead of being caught here.
        /// </summary>
        public void OnTransferStarted(object pTransferOwner, object pTransferTask) {
            if ((this.m_OnTransferStartedDelegate != null)) {
                this.m_OnTransferStartedDelegate(pTransferOwner, pTransferTask);
                return;
            }
        }
        
        public void OnEnclosureComplete(object pEnclosure) {
            if ((this.m_OnEnclosureCompleteDelegate != null)) {
                this.m_OnEnclosureCompleteDelegate(pEnclosure);
                return;
            }
        }
        
        public void OnPaused() {
            if ((this.m_OnPausedDelegate != null)) {
                this.m_OnPausedDelegate();
                return;
            }
        }
        
        public void OnResumed() {
            if ((this.m_OnResumedDelegate != null)) {
                this.m_OnResumedDelegate();
                return;
            }
        }
        
        public void OnStopped() {
            if ((this.m_OnStoppedDelegate != null)) {
                this.m_OnStoppedDelegate();
                return;
            }
        }
        
        public void OnSuspended() {
            if ((this.m_OnSuspendedDelegate != null)) {
                this.m_OnSuspendedDelegate();
                return;
            }
        }
        
        public void OnItemAdded(object pChannel, object pItem) {
            if ((this.m_OnItemAddedDelegate != null)) {
                this.m_OnItemAddedDelegate(pChannel, pItem);
                return;
            }
        }
        
        public void OnItemRemoved(object pChannel, object pItem) {
            if ((this.m_OnItemRemovedDelegate != null)) {
                this.m_OnItemRemovedDelegate(pChannel, pItem);
                return;
            }
        }
        
        /// <summary>
        /// The string and process id pass straight through, with no checks on empty strings or zero
        /// ids.
        /// </summary>
        public void OnStopAddIn(string bsApplicationId, int nProcessId) {
            if ((this.m_OnStopAddInDelegate != null)) {
                this.m_OnStopAddInDelegate(bsApplicationId, nProcessId);
                return;
            }
        }
        
        public void OnPlayItem(object pItem) {
            if ((this.m_OnPlayItemDelegate != null)) {
                this.m_OnPlayItemDelegate(pItem);
                return;
            }
        }
        
        public void OnPlayChannel(object pChannel) {
            if ((this.m_OnPlayChannelDelegate != null)) {
                this.m_OnPlayChannelDelegate(pChannel);
                return;
            }
        }
        
        public void OnObjectUpdated(object pObject, string bsPropertyName) {
            if ((this.m_OnObjectUpdatedDelegate != null)) {
                this.m_OnObjectUpdatedDelegate(pObject, bsPropertyName);
                return;
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can create a helper. Every field starts null or
        /// zero, which makes every event a no-op until a delegate is assigned.
        /// </summary>
        internal _IRSSMgrEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnTransferStartedDelegate = null;
            this.m_OnEnclosureCompleteDelegate = null;
            this.m_OnPausedDelegate = null;
            this.m_OnResumedDelegate = null;
            this.m_OnStoppedDelegate = null;
            this.m_OnSuspendedDelegate = null;
            this.m_OnItemAddedDelegate = null;
            this.m_OnItemRemovedDelegate = null;
            this.m_OnStopAddInDelegate = null;
            this.m_OnPlayItemDelegate = null;
            this.m_OnPlayChannelDelegate = null;
            this.m_OnObjectUpdatedDelegate = null;
        }
    }
    
    /// <summary>
    /// Exposed to COM the same way as the manager helper, but holds only the cookie field.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IFeedSubscriptionEvents_SinkHelper : _IFeedSubscriptionEvents {
        
        public int m_dwCookie;
        
        internal _IFeedSubscriptionEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// Same shape as the helper above: only a cookie, set to zero at construction.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IUnpackEvents_SinkHelper : _IUnpackEvents {
        
        public int m_dwCookie;
        
        internal _IUnpackEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
}
