// Stands in for the background service's feed manager: the subscribed feeds read from their RSS
// documents, the channels of all of them, the custom properties, the playback tracking records,
// and the events (_IRSSMgrEvents) by which the add-in learns what changed. The events are raised
// on the service's own thread.
using System;
using System.Collections.Generic;
using System.Linq;
using JaltaVex;

namespace WXRSS
{
    public class RSSMgr : ServiceObject, CRSSMgr
    {
        private RSSFeedCollection m_oFeeds = new RSSFeedCollection();
        private CustomPropertyCollection m_oCustomProperties = new CustomPropertyCollection();
        private TrackingRecordCollection m_oTrackingRecords = new TrackingRecordCollection();

        internal RSSMgr(Service oService) : base(oService)
        {
            ScreenName = "";
            ScreenNameId = "";
            DefaultFeedFolder = "";
        }

        public int RSSMgrId
        {
            get { return Id; }
            set { throw new NotImplementedException(); }
        }

        public CCustomPropertyCollection CustomProperties
        {
            get { return m_oCustomProperties; }
        }

        public string ScreenName { get; set; }
        public string ScreenNameId { get; set; }
        public string DefaultFeedFolder { get; set; }
        public int CurrentMediaCenterApp { get; set; }
        public DateTime LastOpenPlaybackRecordCall { get; set; }

        public CRSSFeedCollection Feeds
        {
            get { return m_oFeeds; }
        }

        public CTrackingRecordCollection TrackingRecords
        {
            get { return m_oTrackingRecords; }
        }

        public CRSSFeed Feed
        {
            get { throw new NotImplementedException(); }
        }

        public CRSSChannel Channel
        {
            get { throw new NotImplementedException(); }
        }

        public CRSSEnclosure Enclosure
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Reads the feed at the URL; the manager keeps it when vbKeepFeed is set. It is not a
        /// subscription.
        /// </summary>
        public CRSSFeed CreateFeed(string bsUrl, string bsDefaultPath, bool vbKeepFeed)
        {
            RSSFeed oFeed = new RSSFeed(Service, bsUrl);
            oFeed.DefaultPath = bsDefaultPath;
            oFeed.State = FeedState.NOT_SUBSCRIBED;
            oFeed.Read();
            if (vbKeepFeed)
                m_oFeeds.Items.Add(oFeed);
            RaiseParsed(oFeed);
            return oFeed;
        }

        /// <summary>
        /// Reads the feed at the URL and subscribes to it, as a preview or for good. The title and
        /// the image, when given, replace the feed's own.
        /// </summary>
        public CRSSFeed SubscribeFeed(string bsChannelTitle, string bsUrl, string bsServiceUUID, bool vbIsPreview, bool vbOnChannelMenu, bool vbDownloadsDisableable, string bsAdService, string bsChannelImage, string bsChannelFormat, string bsProgram, string bsTalriTorCategory)
        {
            RSSFeed oFeed = new RSSFeed(Service, bsUrl);
            oFeed.ServiceUUID = bsServiceUUID;
            oFeed.IsPreview = vbIsPreview;
            oFeed.TempObj = vbIsPreview;
            oFeed.OnChannelMenu = vbOnChannelMenu;
            oFeed.AdService = bsAdService;
            oFeed.TalriTorCategory = bsTalriTorCategory;
            oFeed.State = vbIsPreview ? FeedState.FEEDSTATE_PREVIEW_SUBSCRIBED : FeedState.FromNone;
            oFeed.DateSubscribed = DateTime.Now;
            oFeed.Read();
            foreach (RSSChannel oChannel in oFeed.ChannelList)
            {
                if (!String.IsNullOrEmpty(bsChannelTitle))
                    oChannel.Title = bsChannelTitle;
                if (!String.IsNullOrEmpty(bsChannelImage))
                    oChannel.SetImage(bsChannelImage);
                oChannel.DownloadsDisableable = vbDownloadsDisableable;
                oChannel.AdService = bsAdService;
                oChannel.ChannelFormat = bsChannelFormat;
                oChannel.Program = bsProgram;
                oChannel.TalriTorCategory = bsTalriTorCategory;
            }
            m_oFeeds.Items.Add(oFeed);
            RaiseParsed(oFeed);
            return oFeed;
        }

        /// <summary>
        /// The feed leaves the manager with its channels and their cache groups; the files of their
        /// content stay.
        /// </summary>
        public void UnsubscribeFeed(CRSSFeed pFeed)
        {
            RSSFeed oFeed = (RSSFeed)pFeed;
            if (!m_oFeeds.Items.Remove(oFeed))
                return;
            oFeed.State = FeedState.NOT_SUBSCRIBED;
            foreach (RSSChannel oChannel in oFeed.ChannelList)
            {
                Service.CacheMgr.RemoveGroup(oChannel.Group);
                RaiseObjectUpdated(oChannel, "ChannelRemoved");
            }
        }

        /// <summary>
        /// The channels of all the manager's feeds, sorted by the named property (1 ascending, 0
        /// descending). The filters are not used.
        /// </summary>
        public CRSSChannelCollection get_Channels(int lFilter, int nItemFilter, string bsSortProperty, int lSortDirection)
        {
            IEnumerable<RSSChannel> oChannels = m_oFeeds.Items.SelectMany(o => o.ChannelList.Items);
            return new RSSChannelCollection(RSSChannelCollection.Sorted(oChannels, bsSortProperty, lSortDirection));
        }

        /// <summary>
        /// Opens a record of what starts to play and returns its handle, never 0.
        /// </summary>
        public int OpenPlaybackRecord(int TrackedObjectTypeId, int ViewType, string TrackedObjectUuid, string PlayingChannelUuid, string UserAgent, int UpdateInterval, int UpdateTimeout)
        {
            TrackingRecord oRecord = new TrackingRecord(Service);
            oRecord.TrackedObjectTypeId = TrackedObjectTypeId;
            oRecord.ViewType = ViewType;
            oRecord.TrackedObjectUuid = TrackedObjectUuid;
            oRecord.PlayingChannelUuid = PlayingChannelUuid;
            oRecord.UserAgent = UserAgent;
            oRecord.UpdateInterval = UpdateInterval;
            oRecord.UpdateTimeout = UpdateTimeout;
            m_oTrackingRecords.Items.Add(oRecord);
            LastOpenPlaybackRecordCall = oRecord.Timestamp;
            return oRecord.TrackingRecordId;
        }

        public void UpdatePlaybackRecord(int recordHandle, int updateType)
        {
            OpenRecord(recordHandle).UpdatePlaytime(updateType);
        }

        public void ClosePlaybackRecord(int recordHandle)
        {
            OpenRecord(recordHandle).Close();
        }

        /// <summary>
        /// The kind of video of a MIME type: "QUICKTIME", "WMV" or "UNKNOWN".
        /// </summary>
        public string ClassifyVideoEx(string bsMime)
        {
            switch ((bsMime ?? "").ToLower())
            {
                case "video/quicktime":
                case "video/mp4":
                case "video/x-m4v":
                    return "QUICKTIME";
                case "video/x-ms-wmv":
                case "video/x-ms-asf":
                    return "WMV";
                default:
                    return "UNKNOWN";
            }
        }

        private TrackingRecord OpenRecord(int nHandle)
        {
            TrackingRecord oRecord = (TrackingRecord)m_oTrackingRecords.Find(nHandle);
            if (oRecord == null || oRecord.TrackingRecordStatus != TrackingRecordStatus.trsOpened)
                throw new ArgumentException(String.Format("No open playback record {0}", nHandle));
            return oRecord;
        }

        private void RaiseParsed(RSSFeed oFeed)
        {
            foreach (RSSChannel oChannel in oFeed.ChannelList)
            {
                RaiseObjectUpdated(oChannel, "ChannelAdded");
                RaiseObjectUpdated(oChannel, "FeedParsed");
            }
        }

        internal void RaiseObjectUpdated(object oObject, string sPropertyName)
        {
            Service.Raise(delegate { OnObjectUpdated?.Invoke(oObject, sPropertyName); });
        }

        internal void RaiseStopped()
        {
            Service.Raise(delegate { OnStopped?.Invoke(); });
        }

        public void SaveFeed(CRSSFeed ppVal)
        {
            throw new NotImplementedException();
        }

        public void HardDeleteFeed(CRSSFeed ppVal)
        {
            throw new NotImplementedException();
        }

        public int ScriptingAdvise(object pJavascriptCallbackObject, string bsEventType)
        {
            throw new NotImplementedException();
        }

        public void ScriptingUnadvise(int lCookie)
        {
            throw new NotImplementedException();
        }

        public void RefreshFeed(CRSSFeed pVal, bool vbOnDemand)
        {
            throw new NotImplementedException();
        }

        public CRSSChannel get_Channel(int lId)
        {
            throw new NotImplementedException();
        }

        public CRSSChannelCollection get_ChannelItems(int lFilter, string bsSortProperty, int lSortDirection)
        {
            throw new NotImplementedException();
        }

        public CRSSItem get_Item(int lItemId)
        {
            throw new NotImplementedException();
        }

        public CRSSEnclosure get_Enclosure(int lEnclosureId)
        {
            throw new NotImplementedException();
        }

        public void AddItemNotify(CRSSChannel pChannel, CRSSItem pItem)
        {
            throw new NotImplementedException();
        }

        public void RemoveItemNotify(CRSSChannel pChannel, CRSSItem pItem)
        {
            throw new NotImplementedException();
        }

        public void RegisterMediaCenterAddIn(string bsApplicationId, int nProcessId)
        {
            throw new NotImplementedException();
        }

        public void PlayItem(int nItemId)
        {
            throw new NotImplementedException();
        }

        public void PlayChannel(int nChannelId)
        {
            throw new NotImplementedException();
        }

        public int ClassifyVideo(string bsMime)
        {
            throw new NotImplementedException();
        }

        public void FlushTrackingQueues()
        {
            throw new NotImplementedException();
        }

        public void OnCacheObjectUpdateStarted(object pCacheObject)
        {
            throw new NotImplementedException();
        }

        public void OnCacheObjectUpdated(object pCacheObject)
        {
            throw new NotImplementedException();
        }

        public void OnCacheObjectUpdateCancelled(object pCacheObject)
        {
            throw new NotImplementedException();
        }

        public void OnCacheObjectPropUpdated(object pCacheObject, string bsProperty)
        {
            throw new NotImplementedException();
        }

        public void OnCacheMgrExited()
        {
            throw new NotImplementedException();
        }

        public void OnCacheGroupAdded(object pGroup)
        {
            throw new NotImplementedException();
        }

        public void OnCacheGroupRemoved(object pGroup)
        {
            throw new NotImplementedException();
        }

        public void OnPropertyChanged(object sender, string propertyName, object from, object to)
        {
            throw new NotImplementedException();
        }

        // The events that the service does not raise here are never used.
#pragma warning disable 67
        public event _IRSSMgrEvents_OnTransferStartedEventHandler OnTransferStarted;
        public event _IRSSMgrEvents_OnEnclosureCompleteEventHandler OnEnclosureComplete;
        public event _IRSSMgrEvents_OnPausedEventHandler OnPaused;
        public event _IRSSMgrEvents_OnResumedEventHandler OnResumed;
        public event _IRSSMgrEvents_OnStoppedEventHandler OnStopped;
        public event _IRSSMgrEvents_OnSuspendedEventHandler OnSuspended;
        public event _IRSSMgrEvents_OnItemAddedEventHandler OnItemAdded;
        public event _IRSSMgrEvents_OnItemRemovedEventHandler OnItemRemoved;
        public event _IRSSMgrEvents_OnStopAddInEventHandler OnStopAddIn;
        public event _IRSSMgrEvents_OnPlayItemEventHandler OnPlayItem;
        public event _IRSSMgrEvents_OnPlayChannelEventHandler OnPlayChannel;
        public event _IRSSMgrEvents_OnObjectUpdatedEventHandler OnObjectUpdated;
#pragma warning restore 67
    }
}
