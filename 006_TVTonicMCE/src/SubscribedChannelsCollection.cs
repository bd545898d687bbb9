/*
 * Keeps the channel menu's list of subscribed channels as a VirtualList of RSSChannel wrappers.
 * Refresh, which runs from the constructor, reads channels from the "RSSMgr" plug-in. It puts the
 * preview channel first when one is set, then appends each channel of the current program that
 * passes the subscription and menu filters. m_knownObjects records the id of each channel these
 * methods put in the list, so the add paths skip duplicates; Remove and RemoveAt drop the id
 * again. The typed Add places a later channel in title order with a binary search that leaves the
 * preview slot at the front.
 */
using System;
using System.Collections.Generic;
using JaltaVex;
using System.Collections;
using WXCacheUtil;
using Microsoft.MediaCenter.UI;

namespace TVTonicMCE
{
    /// <summary>
    /// Add, Remove and RemoveAt are declared new. A caller holding a VirtualList reference reaches
    /// the base versions, which leave m_knownObjects unchanged.
    /// </summary>
    public class SubscribedChannelsCollection : VirtualList
    {
        #region Constructor
        public SubscribedChannelsCollection()
            : base()
        {
            Refresh();
        }
        #endregion

        #region Overrides

        #region Add
        /// <summary>
        /// Adds a Channel to the collction in the correct place
        /// </summary>
        /// <param name="oNewChannel"></param>
        public int Add(RSSChannel oNewChannel) {
            // Applies the same menu and preview filters as Refresh, and returns -1 without adding.
            if (! oNewChannel.OnChannelMenu) return -1;
            if (oNewChannel.IsPreview) return -1;
            int nHigh = Count - 1; 				//calculate the left index and the right index of the items in the list
            // The search starts at index 1 when a preview channel is set, so its slot 0 stays fixed
            // and is not compared.
            int nPreviewChannelId = TVTonicManager.Current.VJ.PreviewChannelId;
            int nLow = (nPreviewChannelId != 0) ? 1 : 0;
            // Binary search on title; on a miss nMid ends at the insertion point, on an exact title
            // match at that match.
            int nMid = nLow + (nHigh - nLow) / 2; 			// use binary search to insert the new item in the correct position

            RSSChannel oMidChannel = null;
            string sTitle = oNewChannel.Title;

            // Titles are compared with string.CompareTo, which is culture-sensitive. Trace for
            // [preview, "Alpha", "Gamma"] adding "Beta": nLow 1, nHigh 2, nMid 1. "Beta" is after
            // "Alpha", so nLow becomes 2 and nMid 2. "Beta" is before "Gamma", so nHigh becomes 1
            // and the loop ends with nMid 2, between the two titles.
            while (nLow <= nHigh) {
                RSSChannel oHighChannel = (RSSChannel)this[nHigh];
                oMidChannel = (RSSChannel)this[nMid];
                RSSChannel oLowChannel = (RSSChannel)this[nLow];
                if (sTitle.CompareTo(oMidChannel.Title) < 0) {
                    nHigh = nMid - 1;
                }
                else if (sTitle.CompareTo(oMidChannel.Title) > 0) {
                    nLow = nMid + 1;
                }
                else {
                    break;
                }
                nMid = nLow + (nHigh - nLow) / 2;
            };

            int nIndex = nMid;       // position to place the item to be added
            if (nIndex < 0) nIndex = 0;
            if (nIndex > Count)
                nIndex = Count - 1;
            // An index at or past the end appends through Add(object). With an empty list and no
            // preview, nHigh is -1 and nMid 0, so the first channel lands here. The computed index
            // is returned even when the channel was already known and nothing was added.
            if (nIndex >= Count) {
                Add((object)oNewChannel);
            }
            else {
                // base.Insert bypasses Add(object), so the duplicate check and the id record are
                // repeated here.
                if (!m_knownObjects.ContainsKey(oNewChannel.RSSChannelId)) {
                    m_knownObjects[oNewChannel.RSSChannelId] = true;
                    base.Insert(nIndex, oNewChannel);
                }
            }
            return nIndex;
        }

        #endregion Add

        #region Add
        /// <summary>
        /// The cast throws InvalidCastException for a non-RSSChannel argument. Null is ignored, a
        /// known id returns -1, and otherwise the base index is returned.
        /// </summary>
        public new int Add(object item) {
            RSSChannel channel = (RSSChannel)item;
            if (channel != null) {
                if (!m_knownObjects.ContainsKey(channel.RSSChannelId)) {
                    m_knownObjects[channel.RSSChannelId] = true;
                    return base.Add(item);
                }
            }
            return -1;
        }
        #endregion Add

        #region Remove
        /// <summary>
        /// The id is forgotten first, so the same channel can be added again later.
        /// </summary>
        public new void Remove(object item) {
            RSSChannel channel = (RSSChannel)item;
            if (channel != null) {
                m_knownObjects.Remove(channel.RSSChannelId);
                base.Remove(item);
            }
        }
        #endregion Remove

        #region RemoveAt
        public new void RemoveAt(int index) {
            RSSChannel channel = (RSSChannel)this[index];
            if (channel != null) {
                m_knownObjects.Remove(channel.RSSChannelId);
                base.RemoveAt(index);
            }
        }
        #endregion RemoveAt

        #endregion

        #region Private Members

        #region AddWrapper
        /// <summary>
        /// Adds the shared wrapper for nChannelId once; the unsorted Add(object) is used, so order
        /// comes from the sorted query.
        /// </summary>
        private void AddWrapper(int nChannelId)
        {
            RSSChannel channel = (RSSChannel) TVTonicManager.Current.GetWrapper(nChannelId, typeof(RSSChannel));
            if (channel != null)
            {
                if (this.IndexOf(channel) == -1)
                {
                    Add(channel);
                }
            }
        }
        #endregion AddWrapper

        #region FirePropertyUpdated
        /// <summary>
        /// Marshals the notice the same way as RSSItem.FirePropertyUpdated.
        /// </summary>
        public void FirePropertyUpdated(string sPropName)
        {
            DeferredHandler handler = null;
            if (!Application.IsApplicationThread)
            {
                if (handler == null)
                    handler = new DeferredHandler(delegate(Object a) { this.FirePropertyChanged(sPropName); });
                Application.DeferredInvoke(handler);
                return;
            }

            FirePropertyChanged(sPropName);
        }
        #endregion FirePropertyUpdated

        #region Refresh
        /// <summary>
        /// Refresh the data
        /// </summary>
        public void Refresh()
        {
            // Doesn't clear the list first. A repeated call adds only channels not yet present and
            // keeps ones that no longer pass the filters. Channels are appended in the order the
            // collection returns them.
            CRSSMgr pMgr = null;
            try
            {
                pMgr = (CRSSMgr)Shrek.GetClientPlugIn("RSSMgr");
                CRSSChannelCollection colChannels = pMgr.get_Channels(1, 1, "Title", 1);
                int nPreviewChannelId = TVTonicManager.Current.VJ.PreviewChannelId;
                // The preview channel is added first so it holds slot 0, which the typed Add skips
                // when searching.
                if (nPreviewChannelId != 0)
                {
                    AddWrapper(nPreviewChannelId);
                }
                int nChannelCount = colChannels.Count;

                foreach (CRSSChannel channel in colChannels)
                {
                    // A channel is listed only if it belongs to the current program, isn't the
                    // preview channel already added, isn't a preview itself, is on the channel
                    // menu, and its feed is neither a preview nor NOT_SUBSCRIBED.
                    if (channel.Program == TVTonicManager.Current.Program)
                    {
                        bool bFeedOnChannelMenu = channel.Feed.OnChannelMenu;
                        if (channel.RSSChannelId != nPreviewChannelId)
                        {
                            if (!channel.Feed.IsPreview)
                            {
                                if (channel.Feed.State != FeedState.NOT_SUBSCRIBED)
                                {
                                    if (channel.OnChannelMenu)
                                    {
                                        if (!channel.IsPreview)
                                        {
                                            TVTonicManager.Current.Log.Info(string.Format("SubscribedChannels: Adding Channel {0}\n", channel.Title));
                                            AddWrapper(channel.RSSChannelId);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                TVTonicManager.Current.Log.Info(string.Format("SubscribedChannels: Count {0}", this.Count));
            }
            catch (Exception ex)
            {
                // Channels added before the failure stay in the list.
                TVTonicManager.Current.Log.Error(string.Format("SubscribedChannelsCollection {0}",ex.Message));
            }
        }
        #endregion
        #endregion

        #region m_knownObjects
        /// <summary>
        /// Keys are RSSChannelId values. Each value is true, and only ContainsKey is consulted.
        /// </summary>
        private Hashtable m_knownObjects = new Hashtable();
        #endregion m_knownObjects
    }
}
