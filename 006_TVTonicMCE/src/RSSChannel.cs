/*
 * Wraps one RSS channel so Media Center UI code can bind to it, in one of two modes chosen by
 * IsGuideChannel: a guide entry keeps its settings in local fields, while a subscribed channel
 * forwards most of them to the base class and its underlying channel object. Feed-manager events
 * arrive through OnRSSChannelEvent, and property-change notices go out through
 * FirePropertyUpdated. Both are moved onto the application thread before they touch bindings. The
 * Subscribe, Unsubscribe and Preview commands are wired in the constructors and lead to
 * SubscribeImpl or Unsubscribe. SubscribeImpl either promotes an existing preview to permanent or
 * creates a new feed, then binds Object, ObjectId and Feed to it. Feed and PlayList are resolved
 * lazily from ObjectId on first use and then cached.
 */
using System;
using JaltaVex;
using Microsoft.MediaCenter.UI;


namespace TVTonicMCE
{
    /// <summary>
    /// Most settings properties below share one pattern: when IsGuideChannel is true they read and
    /// write a private field of this class, otherwise they pass through to the base class. Most
    /// setters then raise a change notice named after the property.
    /// </summary>
    public class RSSChannel : _RSSChannel
    {
//
// The m_nUniqueId field and the MyUniqueId property exist for debugging the sharing of Brabevex objects.
// 
// The idea is that every object that wraps a Brabevex object gets a unique id. You can then follow a particular wrapper 
// around and compare it to other wrappers around the same underlying object.
// 
        #region MyUniqueID
        private static int s_nUniqueIdPool = 0;

        // the unique id
        private int m_nUniqueId;

        // accesor for the unique id
        public int MyUniqueId { get { return m_nUniqueId; } }

        // get a unique id
        private void AssignUniqueId()
        {
            // Post-increment hands out the current pool value and then advances it, so the first
            // wrapper created gets 0 and the next gets 1. The pool is static, so the numbering
            // runs across every RSSChannel instance in the process.
            m_nUniqueId = s_nUniqueIdPool++;

        }
        #endregion
        /// <summary>
        /// Passes object id 0 to the base class. This class treats ObjectId 0 as "no underlying
        /// channel": Unsubscribe returns early on it, and Feed falls back to a feed wrapper with id
        /// 0.
        /// </summary>
        public RSSChannel()
            : base(0)
        {
            AssignUniqueId();

            // Both constructors wire the same three handlers, so a change to this wiring must be
            // made in both. The finalizer removes the same three handlers.
            CmdSubscribe.Invoked += new EventHandler(SubscribeHandler);

            CmdUnsubscribe.Invoked += new EventHandler(UnsubscribeHandler);

            CmdPreview.Invoked += new EventHandler(CmdPreview_Invoked);
        }

        public void Play()
        {
            // Asks the manager's VJ to play the channel by RSSChannelId, which comes from the base
            // class and is not read from the local ObjectId.
            TVTonicManager.Current.VJ.PlayChannel(RSSChannelId);
        }

        void CmdPreview_Invoked(object sender, EventArgs e)
        {
            Preview();
        }

        /// <summary>
        /// args[0] must be a reason string. Any other elements are not read here. The switch
        /// dispatches on that string once the call is running on the application thread.
        /// </summary>
        public void OnRSSChannelEvent(Object[] args)
        {
            string sReason;

            try
            {
                // When called from another thread, the method queues a closure that calls itself
                // again with the same args array, then returns at once. All of the real work
                // therefore runs only on the application thread, and later than this call.
                if (!Application.IsApplicationThread)
                {
                    DeferredHandler d = delegate(object a) 
                    {
                        try
                        {
                            // The closure's parameter a is ignored; the captured args is what gets
                            // passed on. The recursive call has its own outer try/catch, so this
                            // inner catch only sees failures that escape it.
                            OnRSSChannelEvent(args);
                        }
                        catch (Exception)
                        {
                            TVTonicManager.Current.Log.Info("ERROR m_oRSSMgr_OnObjectUpdated {0}\n");
                        }
                    };

                    Application.DeferredInvoke(d);

                    return;
                }
                // An empty array or a non-string first element throws here. The outer catch then
                // logs the exception message, and no notification is raised.
                sReason = (string)args[0];

                switch (sReason)
                {
                    case "FeedParsed":
                        // RefreshPlayList also raises the feed's State change and this channel's
                        // DropText change, so no separate notices are raised for this reason.
                        RefreshPlayList();
                        break;

                    case "FeedState":
                        Feed.FirePropertyUpdated("State");
                        break;

                    case "ChannelAdded":
                        // Only real channels are added to the subscribed list. Guide entries
                        // receive this event without any effect.
                        if (!IsGuideChannel)
                        {
                            TVTonicManager.Current.SubscribedChannels.Add(this);
                        }
                        break;

                    case "ChannelRemoved":
                        // The "ChannelRemoved" notice is raised before the real channel is removed
                        // from the subscribed list and before its channel and feed wrappers are
                        // released from the manager.
                        FirePropertyUpdated(sReason);

                        if (!IsGuideChannel)
                        {
                            TVTonicManager.Current.SubscribedChannels.Remove(this);

                            TVTonicManager.Current.RemoveWrapper(this);
                            TVTonicManager.Current.RemoveWrapper(Feed);
                        }
                        break;

                    default:
                        // Any other reason string is forwarded unchanged as a property-change
                        // name. A binding updates only when the reason matches the name of a
                        // property it watches.
                        FirePropertyUpdated(sReason);
                        break;
                }
            }
            catch (Exception e)
            {
                TVTonicManager.Current.Log.Error(string.Format("RSSChannel.OnRSSChannelEvent {0}", e.Message));
            }
        }

        /// <summary>
        /// Binds the wrapper to an existing underlying object through the base class, then assigns
        /// an id and wires the commands exactly as the default constructor does.
        /// </summary>
        public RSSChannel(int nObjectId)
            : base(nObjectId)
        {
            AssignUniqueId();

            CmdSubscribe.Invoked += new EventHandler(SubscribeHandler);

            CmdUnsubscribe.Invoked += new EventHandler(UnsubscribeHandler);

            CmdPreview.Invoked += new EventHandler(CmdPreview_Invoked);
        }

        ~RSSChannel()
        {
            if (CmdSubscribe != null)
            {
                // A new EventHandler built from the same instance and method compares equal to the
                // one added in the constructor, so the -= removes that earlier subscription.
                CmdSubscribe.Invoked -= new EventHandler(SubscribeHandler);
            }
            if (CmdUnsubscribe != null)
            {
                CmdUnsubscribe.Invoked -= new EventHandler(UnsubscribeHandler);
            }
            if (CmdPreview != null)
            {
                CmdPreview.Invoked -= new EventHandler(CmdPreview_Invoked);
            }

        }

        public void RefreshPlayList()
        {
            // The PlayList getter creates the list on first use, so this call can also be what
            // builds it. The feed's State and this channel's DropText are then re-announced.
            PlayList.Refresh();
            Feed.FirePropertyUpdated("State");
            FirePropertyUpdated("DropText");
        }

        /// <summary>
        /// All notices for this wrapper pass through here. Off the application thread, the
        /// FirePropertyChanged call is queued and the method returns before the notice is
        /// delivered. On the application thread it fires at once.
        /// </summary>
        public void FirePropertyUpdated(string sPropName)
        {
            if (!Application.IsApplicationThread)
            {
                DeferredHandler d = delegate(object a)
                {
                    FirePropertyChanged(sPropName);
                };

                Application.DeferredInvoke(d);

                return;
            }
            FirePropertyChanged(sPropName);
        }

        #region IsGuideChannel
        /// <summary>
        /// Selects between guide-mode fields and base-class storage for the dual-mode properties.
        /// Its own setter raises no notification. Values stored in guide mode stay in the fields
        /// and are not copied to the base when the flag changes.
        /// </summary>
        private bool m_bIsGuideChannel;

        public bool IsGuideChannel
        {
            get
            {
                return m_bIsGuideChannel;
            }
            set
            {
                m_bIsGuideChannel = value;
            }
        }
        #endregion
        #region DownloadsDisableable
        /// <summary>
        /// Default true applies only to guide entries. Subscribed channels report whatever the base
        /// class holds.
        /// </summary>
        private bool m_bDownloadsDisableable = true;

        public bool DownloadsDisableable
        {
            get
            {
                if (IsGuideChannel)
                {
                    // Guide-mode read from the local field. The setter below follows the same
                    // split and then raises "DownloadsDisableable" in both modes.
                    return m_bDownloadsDisableable;
                }
                else
                {
                    return base.DownloadsDisableable;
                }
            }
            set
            {
                if (IsGuideChannel)
                {
                    m_bDownloadsDisableable = value;
                }
                else
                {
                    base.DownloadsDisableable = value;
                }
                FirePropertyUpdated("DownloadsDisableable");
            }
        }
        #endregion
        #region OnChannelMenu
        /// <summary>
        /// Guide-mode store for OnChannelMenu. SubscribeImpl passes this value to SubscribeFeed
        /// when a new subscription is created.
        /// </summary>
        private bool m_bOnChannelMenu;

        public bool OnChannelMenu
        {
            get
            {
                if (IsGuideChannel)
                {
                    return m_bOnChannelMenu;
                }
                else
                {
                    return base.OnChannelMenu;
                }
            }
            set
            {
                if (IsGuideChannel)
                {
                    m_bOnChannelMenu = value;
                }
                else
                {
                    base.OnChannelMenu = value;
                }
                FirePropertyUpdated("OnChannelMenu");
            }
        }
        #endregion

        #region AdService
        /// <summary>
        /// Guide-mode ad service name, empty by default. SubscribeImpl also passes it to
        /// SubscribeFeed.
        /// </summary>
        private string m_sAdService = "";

        public string AdService
        {
            get
            {
                if (IsGuideChannel)
                {
                    return m_sAdService;
                }
                else
                {
                    return base.AdService;
                }
            }
            set
            {
                if (IsGuideChannel)
                {
                    m_sAdService = value;
                }
                else
                {
                    base.AdService = value;
                }
                FirePropertyUpdated("AdService");
            }
        }
        #endregion

        #region TTL
        /// <summary>
        /// Default of 720 hours equals 30 days (720 / 24). On subscribe, SubscribeImpl copies this
        /// value onto the new channel object's TTL.
        /// </summary>
        private int m_nTTL = 720;     // hours

        public int TTL
        {
            get
            {
                if (IsGuideChannel)
                {
                    return m_nTTL;
                }
                else
                {
                    return base.TTL;
                }
            }
            set
            {
                if (IsGuideChannel)
                {
                    m_nTTL = value;
                }
                else
                {
                    base.TTL = value;
                }
                FirePropertyUpdated("TTL");
            }
        }
        #endregion

        #region TalriTorCategory
        /// <summary>
        /// Guide-mode store for TalriTorCategory, passed as the last argument to SubscribeFeed.
        /// </summary>
        private string m_sTalriTorCategory = "";

        public string TalriTorCategory
        {
            get
            {
                if (IsGuideChannel)
                {
                    return m_sTalriTorCategory;
                }
                else
                {
                    return base.TalriTorCategory;
                }
            }
            set
            {
                if (IsGuideChannel)
                {
                    m_sTalriTorCategory = value;
                }
                else
                {
                    base.TalriTorCategory = value;
                }
                FirePropertyUpdated("TalriTorCategory");
            }
        }
        #endregion

        #region Guide
        /// <summary>
        /// Plain reference with no change notification and no guide/subscribed split.
        /// </summary>
        private Guide m_oGuide;

        public Guide Guide
        {
            get { return m_oGuide; }
            set { m_oGuide = value; }
        }
        #endregion

        #region CmdPreview
        /// <summary>
        /// C# runs field initializers before any constructor body, so the commands already exist
        /// when the constructors attach handlers to them.
        /// </summary>
        private Command m_oCmdPreview = new Command();

        public Command CmdPreview
        {
            get
            {
                return m_oCmdPreview;
            }
        }
        #endregion

        #region CmdSubscribe
        private Command m_oCmdSubscribe = new Command();

        public Command CmdSubscribe
        {
            get
            {
                return m_oCmdSubscribe;
            }
        }
        #endregion

        #region CmdUnsubscribe
        private Command m_oCmdUnsubscribe = new Command();

        public Command CmdUnsubscribe
        {
            get
            {
                return m_oCmdUnsubscribe;
            }
        }
        #endregion

        #region Subscribe
        /// <summary>
        /// Preview and Subscribe differ only in the isPreview flag that SubscribeImpl passes on to
        /// SubscribeFeed.
        /// </summary>
        public void Preview()
        {
            SubscribeImpl(true);
        }

        public void Subscribe()
        {
            SubscribeImpl(false);
        }

        /// <summary>
        /// Does nothing when there is no connection. A subscribed channel whose feed is not a
        /// preview is already permanent, so it also returns early. Otherwise it either promotes an
        /// existing preview or creates a new subscription.
        /// </summary>
        public void SubscribeImpl(bool isPreview)
        {
            if (!TVTonicManager.Current.IsConnected)
            {
                TVTonicManager.Current.Log.Debug("No internet connection found\n");
                return;
            }
            if (!IsGuideChannel)
            {
                // it's a preview already under my control just change the State to permanent

                if (!Feed.IsPreview)
                {
                    return;
                }
            }


            TVTonicManager.Current.Log.Debug(string.Format("Subscribe {0} IsGuideChannel {1} Is Preview {2}\n", Title, IsGuideChannel, isPreview));            // if the Feed's ObjectId isn't 0 then we have a preview

            // we actually created already

            // just make it permanent

            if (Feed.ObjectId != 0 && Feed.IsPreview && Feed.State == JaltaVex.FeedState.FEEDSTATE_PREVIEW_SUBSCRIBED)
            {
                // Promote path, taken when the feed has a non-zero id, is a preview and is in the
                // preview-subscribed state. The wrapper registered for this ObjectId is fetched
                // and pointed at this instance's object. Its feed is made permanent and saved, and
                // then the subscribed list is refreshed.
                RSSChannel oRealCh = (RSSChannel)TVTonicManager.Current.GetWrapper(ObjectId, typeof(RSSChannel));

                oRealCh.ObjectId = this.ObjectId;
                oRealCh.Object = this.Object;

                oRealCh.Feed.MakePerm();

                oRealCh.Save(true);

                Feed.FirePropertyUpdated("State");

                TVTonicManager.Current.SubscribedChannels.Refresh();
            }
            else   // create a new subscription
            {
                // Create path. It is skipped when XmlUrl is empty or equals "NULL" in any letter
                // case, so "null" is skipped too. The current values of this wrapper's settings,
                // which are guide-mode fields for a guide entry, are passed to SubscribeFeed.
                if (XmlUrl != "" && XmlUrl.ToUpper() != "NULL")
                {
                    RSSFeed oRSSFeed;

                    oRSSFeed = TVTonicManager.Current.RSSMgr.SubscribeFeed(Title, XmlUrl, ServiceUUID, isPreview, OnChannelMenu, DownloadsDisableable, AdService,
                        ImageUrl, ChannelFormat, TVTonicManager.Current.Program, TalriTorCategory);

                    // A returned feed with ObjectId 0 is treated as nothing created: no binding
                    // happens and nothing is logged.
                    if (oRSSFeed.ObjectId != 0)
                    {
                        // The returned feed's id and object are written onto this channel's Feed
                        // wrapper. That wrapper may be the cached placeholder with id 0 that the
                        // Feed getter produced.
                        Feed.ObjectId = oRSSFeed.ObjectId;
                        Feed.Object = oRSSFeed.Object;

                        // The new feed's first channel becomes this wrapper's Object. Later
                        // property reads for a subscribed channel go through it.
                        Object = oRSSFeed.Object.Channels.ChannelByIndex(0);
                        if (Object != null)
                        {
                            // TrackingLevel and TTL are read from this wrapper. For a guide entry
                            // they come from the local fields and are pushed onto the newly
                            // created channel object.
                            Object.TrackingLevel = TrackingLevel;
                            Object.TTL = TTL;
                            try
                            {
                                // A failure to set the cache size is logged on its own, so
                                // ObjectId is still updated below.
                                Object.CacheGroup.MaxDiskSpace = CacheAllocation;
                            }
                            catch (Exception e)
                            {
                                TVTonicManager.Current.Log.Error(String.Format("Can't set MaxDiskSpace on Channel '{0}' {1}", Title, e.Message));
                            }

                            // ObjectId now holds the real channel's id. Unsubscribe on a guide
                            // entry relies on this id to find the real channel.
                            ObjectId = Object.RSSChannelId;

                            TVTonicManager.Current.Log.Debug(String.Format("Subscribe GuideChannel {0} Real Channel {1}\n", m_nUniqueId, ObjectId));
                        }
                        else
                        {
                            TVTonicManager.Current.Log.Error(String.Format("!!!!! Failed to subscribe '{0}' No Channel Created\n", Title));
                        }

                        // Raised whenever a feed was created, even when no channel object came
                        // back.
                        FirePropertyUpdated("DebugInfo");
                    }
                }
            }
        }

        private void SubscribeHandler(object sender, EventArgs e)
        {
            Subscribe();
        }


        #endregion
        #region Unsubscribe
        /// <summary>
        /// ObjectId 0 means this wrapper has never been bound to a channel, so there is nothing to
        /// unsubscribe.
        /// </summary>
        public void Unsubscribe()
        {
            if (ObjectId == 0)
            {
                return;
            }
            if (IsGuideChannel)
            {
                // A guide entry holds no feed of its own. The request is handed to the real
                // channel wrapper found by the same id, and nothing happens if none is found.
                RSSChannel oChannel = TVTonicManager.Current.FindRealChannelById(ObjectId);

                if (oChannel != null)
                {
                    oChannel.Unsubscribe();
                }
            }
            else
            {
                bool bSwitchChannel = false;

                // Decides before unsubscribing whether playback must move. It must move if no
                // channel is active or if the active one is this channel.
                if (TVTonicManager.Current.ActiveChannel == null || ObjectId == TVTonicManager.Current.ActiveChannel.RSSChannelId)
                {
                    bSwitchChannel = true;

                    TVTonicManager.Current.Log.Debug(String.Format("[Unsubscribe] Active channel is the one being unsubscribed '{0}'\n", Title));
                }

                TVTonicManager.Current.RSSMgr.UnsubscribeFeed(Feed);

                if (bSwitchChannel)
                {
                    TVTonicManager.Current.Log.Debug(string.Format("Switching active channel to {0}\n", TVTonicManager.Current.VJ.PreviewChannelId));
                    // After the feed is removed, playback moves to the VJ's preview channel id.
                    TVTonicManager.Current.VJ.PlayChannel(TVTonicManager.Current.VJ.PreviewChannelId);
                }
            }
        }



        private void UnsubscribeHandler(object sender, EventArgs e)
        {
            Unsubscribe();
        }


        #endregion
        private PlayList m_playList;
        /// <summary>
        /// Built on first access from the ObjectId current at that moment. Later changes to
        /// ObjectId, such as those made in SubscribeImpl, do not rebuild an existing list.
        /// </summary>
        public PlayList PlayList
        {
            get
            {
                if (m_playList == null)
                {
                    m_playList = new PlayList(ObjectId);
                }
                return m_playList;
            }
        }

        /// <summary>
        /// Only guide entries offer subscription. Real channels always report false.
        /// </summary>
        public bool CanSubscribe
        {
            get
            {
                return IsGuideChannel;
            }
        }

        private string m_sRatingCode = "";
        public string RatingCode
        {
            get
            {
                return m_sRatingCode;
            }
            set
            {
                m_sRatingCode = value;
                FirePropertyUpdated("RatingCode");
            }
        }

        private bool m_bShowOnTVTonicToday;
        public bool ShowOnTVTonicToday
        {
            get
            {
                return m_bShowOnTVTonicToday;
            }
            set
            {
                m_bShowOnTVTonicToday = value;
                FirePropertyUpdated("ShowOnTVTonicToday");
            }
        }

        /// <summary>
        /// Uses the feed flag from the bound object when there is one. If the bound object is null
        /// or its read throws, the getter falls back to a case-insensitive XmlUrl check. A bound
        /// object that reports false returns false without the URL check.
        /// </summary>
        public bool IsTVTonicChannel
        {
            get
            {
                try
                {
                    if (Object != null)
                    {
                        return Object.Feed.IsTVTonic;
                    }
                }
                catch (Exception e)
                {
                    TVTonicManager.Current.Log.Error(String.Format("ERROR RSSChannel.IsTVTonicChannel {0}\n", e.Message));
                }
                string sUrl = XmlUrl.ToUpper();

                // Matches a URL containing "getfeed.asp" in any letter case, or the other host
                // name checked below, because both the URL and the patterns are compared in upper
                // case.
                if (sUrl.Contains("GETFEED.ASP"))
                {
                    return true;
                }
                if (sUrl.Contains("SSL.BRABEVEX.COM"))
                {
                    return true;
                }
                return false;
            }
        }

        #region ChannelFormat
        /// <summary>
        /// Static and settable, so it is shared by every instance. A guide entry whose own format
        /// is empty returns this shared value.
        /// </summary>
        public static string UnkownChannelFormat = "";

        private string m_sChannelFormat = "";

        public string ChannelFormat
        {
            get
            {
                if (IsGuideChannel)
                {
                    if (m_sChannelFormat == "")
                    {
                        return UnkownChannelFormat;
                    }
                    else
                    {
                        return m_sChannelFormat;
                    }
                }
                else
                {
                    return base.ChannelFormat;
                }
            }
            set
            {
                if (IsGuideChannel)
                {
                    m_sChannelFormat = value;
                }
                else
                {
                    base.ChannelFormat = value;
                }
                FirePropertyUpdated("ChannelFormat");
            }
        }
        #endregion

        #region ServiceName
        private string m_sServiceName = "";

        public string ServiceName
        {
            get
            {
                return m_sServiceName;
            }
            set
            {
                m_sServiceName = value;
                FirePropertyUpdated("ServiceName");
            }
        }
        #endregion

        #region ServiceUUID
        private string m_sServiceUUID = "";

        /// <summary>
        /// Guide entries read and write the field. A subscribed channel reads from the base class.
        /// </summary>
        public string ServiceUUID
        {
            get
            {
                if (IsGuideChannel)
                {
                    return m_sServiceUUID;
                }
                else
                {
                    return base.ServiceUUID;
                }
            }
            set
            {
                if (IsGuideChannel)
                {
                    // Only guide entries accept a new value. For subscribed channels the
                    // assignment is dropped and no notice is raised.
                    m_sServiceUUID = value;

                    FirePropertyUpdated("ServiceUUID");
                }
                else
                {
                    // Don't allow this to be set of Subscribed Channels!
                }
            }
        }
        #endregion


        #region Title
        private string m_sTitle = "";

        /// <summary>
        /// Reads from the field or the base class depending on mode, then replaces newlines with
        /// spaces and trims. For example, "\n News \n" becomes "  News  " and then "News". Unlike
        /// most setters here, setting Title raises no notification.
        /// </summary>
        public string Title
        {
            get
            {
                string sTitle="";

                if (IsGuideChannel)
                {
                    sTitle += m_sTitle;
                }
                else
                {
                    sTitle += base.Title;
                }
                sTitle = sTitle.Replace('\n',' ');
                sTitle = sTitle.Trim();

                return sTitle;
            }
            set
            {
                if (IsGuideChannel)
                {
                    m_sTitle = value;

                }
                else
                {
                    base.Title = value;
                }
            }
        }
        #endregion
        #region HtmlUrl
        private string m_sHtmlUrl = "";

        public string HtmlUrl
        {
            get
            {
                return m_sHtmlUrl;
            }
            set
            {
                m_sHtmlUrl = value;
                FirePropertyUpdated("HtmlUrl");
            }
        }
        #endregion
        #region Type
        private string m_sType = "";

        public string Type
        {
            get
            {
                return m_sType;
            }
            set
            {
                m_sType = value;
                FirePropertyUpdated("Type");
            }
        }
        #endregion

        #region Password
        private string m_sPassword = "";

        /// <summary>
        /// Loaded lazily from WXFSO. An empty result or an exception leaves the field empty, so the
        /// next read tries again.
        /// </summary>
        private string Password
        {
            get
            {
                if (m_sPassword == "")
                {

                    try
                    {
                        WXCacheUtil.WXFSO oFSO = new WXCacheUtil.WXFSO();
                        m_sPassword = oFSO.Password;
                    }
                    catch (Exception)
                    {
                        m_sPassword = "";
                    }

                }
                return m_sPassword;
            }
        }
        #endregion

        #region XmlUrl

        private string m_sXmlUrl = "";

        /// <summary>
        /// Guide entries return the stored field. Subscribed channels return their feed's URL. Any
        /// exception is logged and an empty string is returned, which SubscribeImpl treats as "no
        /// URL".
        /// </summary>
        public string XmlUrl
        {
            get
            {
                try
                {
                    if (IsGuideChannel)
                    {
                        return m_sXmlUrl;
                    }
                    else
                    {
                        return Feed.URL;
                    }
                }
                catch (Exception e)
                {
                    TVTonicManager.Current.Log.Error(String.Format("GuideChannel.get_XmlUrl {0}\n", e.Message));
                }

                return "";
            }
            set
            {
                // Only guide entries store a value and raise "XmlUrl". For subscribed channels the
                // assignment is dropped.
                if (IsGuideChannel)
                {
                    m_sXmlUrl = value;
                    FirePropertyUpdated("XmlUrl");
                }
                else
                {
                    // given guides should be read only for now! Since we keep a seperate copy around!                
                }
            }

        }
        #endregion
        #region DefaultChannelImage
        private string m_sDefaultChannelImage = "";

        public string DefaultChannelImage
        {
            get
            {
                return m_sDefaultChannelImage;
            }
            set
            {
                // Assigning null builds a resource URI that embeds this assembly's file version
                // and then returns early, so no notice is raised in that case. Any other value is
                // stored as its text, and "DefaultChannelImage" is raised.
                if (value == null)
                {
                    System.Reflection.Assembly oAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                    System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(oAssembly.Location);

                    m_sDefaultChannelImage = string.Format("resx://TVTonic, Version={0}, Culture=neutral, PublicKeyToken=a8a43ccee7801707, processorArchitecture=MSIL/TVTonic.Resources/generic_channel_icon_24x24", fvi.FileVersion);
                    return;
                }
                else
                {
                    m_sDefaultChannelImage = string.Format("{0}", value);
                }

                FirePropertyUpdated("DefaultChannelImage");
            }
        }

        /// <summary>
        /// Static, so the first instance that needs a default image creates it from its own
        /// DefaultChannelImage, and every later instance reuses that same object.
        /// </summary>
        static Image m_oDefaultImage = null;

        private Image m_oImage;

        /// <summary>
        /// Picks the default image when the URL is empty, "N/A" or "/", or when a subscribed
        /// channel has no base image. A cached m_oImage is returned before the URL is looked at, so
        /// once a real image has loaded, later URL changes are not shown.
        /// </summary>
        public Image Image
        {
            get
            {
                string sImageURL = "";

                try
                {
                    bool bUseDefault = false;

                    if (IsGuideChannel)
                    {
                        sImageURL = ImageUrl;
                        if (sImageURL == "" || sImageURL == "N/A")
                        {
                            bUseDefault = true;
                        }
                    }
                    else
                    {
                        RSSChannelImage oImage = base.Image;

                        if (oImage != null)
                        {

                            sImageURL = oImage.URL;

                            if (sImageURL == "" || sImageURL == "N/A")
                            {
                                bUseDefault = true;
                            }
                        }
                        else
                        {
                            bUseDefault = true;
                        }
                    }

                    try
                    {
                        if (m_oImage != null)
                        {
                            return m_oImage;
                        }
                        if (bUseDefault || sImageURL == "/")
                        {
                            if (m_oDefaultImage == null)
                            {
                                // The default image is kept apart from m_oImage, so a channel that
                                // showed the default can still load its own image later.
                                m_oDefaultImage = new Image(DefaultChannelImage);
                            }
                            return m_oDefaultImage;
                        }

                        m_oImage = new Image(sImageURL);

                        return m_oImage;
                    }
                    catch (Exception e)
                    {
                        TVTonicManager.Current.Log.Error(String.Format("RSSChannel.get_Image {0}", e.Message));

                        // A failure to build the image is logged and a fresh default image is
                        // returned. The outer catch instead logs and returns null.
                        return new Image(DefaultChannelImage);
                    }

                }
                catch (Exception e)
                {
                    TVTonicManager.Current.Log.Error(String.Format("RSSChannelInfo.get_Image : {0}", e.Message));
                }
                return null;
            }

        }
        #endregion
        #region ImageUrl
        private string m_sImageUrl = "";


        /// <summary>
        /// For guide entries the raw field is returned, including "" or "N/A", and the Image getter
        /// then handles those values. For subscribed channels, "", "N/A" and a missing base image
        /// are all replaced by DefaultChannelImage.
        /// </summary>
        public string ImageUrl
        {
            get
            {
                try
                {
                    string sImageURL = "";

                    if (IsGuideChannel)
                    {
                        sImageURL = m_sImageUrl;
                    }
                    else
                    {
                        RSSChannelImage oImage = base.Image;

                        if (oImage != null)
                        {
                            sImageURL = oImage.URL;

                            if (sImageURL == "N/A")
                            {
                                sImageURL = DefaultChannelImage;
                            }
                            else if (sImageURL == "")
                            {
                                sImageURL = DefaultChannelImage;
                            }
                        }
                        else
                        {
                            sImageURL = DefaultChannelImage;
                        }
                    }

                    return sImageURL;
                }
                catch (Exception e)
                {
                    TVTonicManager.Current.Log.Error(String.Format("RSSChannelInfo.get_ImageUrl {0}", e.Message));
                }

                return DefaultChannelImage;
            }
            set
            {
                // The setter always writes the field, even for subscribed channels, whose getter
                // never reads it.
                m_sImageUrl = value;
                FirePropertyUpdated("ImageUrl");
            }

        }
        #endregion
        #region LastUpdatedDateTime
        public DateTime LastUpdatedDateTime
        {
            get
            {
                try
                {

                    // Uses the PubDate of the first item in the collection returned for the
                    // "PubDate" query. A null Object or any failure ends in the empty catch, and
                    // DateTime.MinValue is returned.
                    CRSSItemCollection oItemCollection = Object.get_ItemsFiltered(0, "PubDate", 0);

                    if (oItemCollection.Count > 0)
                    {
                        CRSSItem oRSSItem = oItemCollection.ItemByIndex(0);

                        if (oRSSItem != null)
                        {

                            return oRSSItem.PubDate;

                        }

                    }
                }
                catch (Exception)
                {
                }

                return DateTime.MinValue;
            }
        }
        #endregion

        #region Copyright
        private string m_sCopyright = "";

        public string Copyright
        {
            get
            {
                return m_sCopyright;
            }
            set
            {
                m_sCopyright = value;
                FirePropertyUpdated("Copyright");
            }
        }
        #endregion
        #region static ConvertToBoolean
        /// <summary>
        /// Compares in upper case, so "true" in any casing gives true. Every other string, such as
        /// "yes" or "1", gives false. A null argument throws on ToUpper, because there is no catch
        /// here.
        /// </summary>
        public static bool ConvertToBoolean(string sValue)
        {
            sValue = sValue.ToUpper();

            if (sValue == "FALSE")
            {
                return false;
            }
            else if (sValue == "TRUE")
            {
                return true;
            }

            return false;
        }
        #endregion
        #region IsQuickTime
        /// <summary>
        /// Compares ChannelFormat in upper case against four names, so "mov" and "Mp4" both count.
        /// A null format throws on ToUpper, and the exception is logged before false is returned.
        /// </summary>
        public bool IsQuickTime
        {
            get
            {
                try
                {
                    string sFormat = ChannelFormat;

                    sFormat = sFormat.ToUpper();

                    if (sFormat == "QUICKTIME")
                    {
                        return true;
                    }
                    else if (sFormat == "MOV")
                    {
                        return true;
                    }
                    else if (sFormat == "M4V")
                    {
                        return true;
                    }
                    else if (sFormat == "MP4")
                    {
                        return true;
                    }
                }
                catch (Exception e)
                {
                    TVTonicManager.Current.Log.Error(String.Format("Channel.IsQuickTime Error: {0}", e.Message));
                }

                return false;
            }

        }
        #endregion
        #region Description
        private string m_sDescription = "";

        public string Description
        {
            get
            {
                // A locally set description takes priority over the base class's description, in
                // either mode.
                string sDescription = "";

                if (m_sDescription != "")
                {
                    sDescription = m_sDescription;
                }
                else
                {
                    sDescription = base.Description;
                }
                try
                {
                    // remove HTML
                    sDescription = System.Text.RegularExpressions.Regex.Replace(sDescription, "<(.|\n)+?>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                    sDescription = sDescription.Replace("&apos;", "'");
                    sDescription = sDescription.Replace("&quot;", "\"");
                    sDescription = sDescription.Replace("&gt;", ">");
                    sDescription = sDescription.Replace("&lt;", "<");
                    // "&amp;" is decoded last, so "&amp;lt;" becomes "&lt;" rather than "<".
                    // Moving it earlier would decode such text twice.
                    sDescription = sDescription.Replace("&amp;", "&");

                    return sDescription.Trim();
                }
                catch (Exception e)
                {
                    TVTonicManager.Current.Log.Error(String.Format("RSSChannel.get_Description {0}\n", e.Message));
                }


                return sDescription;
            }
            set
            {
                m_sDescription = value;
                FirePropertyUpdated("Description");
            }
        }
        #endregion
        #region PlayBackTime
        private double m_dPlayBackTime;

        public double PlayBackTime
        {
            get
            {
                return m_dPlayBackTime;
            }
            set
            {
                m_dPlayBackTime = value;
                FirePropertyUpdated("PlayBackTime");
            }
        }
        #endregion
        #region CacheAllocation

        /// <summary>
        /// A public field: writing it directly skips the "CacheAllocation" notice. SubscribeImpl
        /// pushes this value to the new channel's MaxDiskSpace.
        /// </summary>
        public double m_cacheAllocation;
        public double CacheAllocation
        {
            get
            {
                return m_cacheAllocation;
            }
            set
            {
                m_cacheAllocation = value;
                FirePropertyUpdated("CacheAllocation");
            }


        }
        #endregion
        #region CustomProperty
        private string m_customProperty;

        public string CustomProperty
        {
            get
            {
                if (IsGuideChannel)
                {
                    return m_customProperty;
                }
                else
                {
                    return base.CustomProperty;
                }
            }
            set
            {
                if (IsGuideChannel)
                {
                    m_customProperty = value;
                }
                else
                {
                    base.CustomProperty = value;
                }
                FirePropertyUpdated("CustomProperty");
            }
        }
        #endregion
        #region TrackingLevel
        /// <summary>
        /// Defaults to null for guide entries. SubscribeImpl copies the value onto the new channel
        /// object.
        /// </summary>
        private string m_TrackingLevel = null;

        public string TrackingLevel
        {
            get
            {
                if (IsGuideChannel)
                {
                    return m_TrackingLevel;
                }
                else
                {
                    return base.TrackingLevel;
                }
            }
            set
            {
                if (IsGuideChannel)
                {
                    m_TrackingLevel = value;
                }
                else
                {
                    base.TrackingLevel = value;
                }
                FirePropertyUpdated("TrackingLevel");
            }
        }
        #endregion
        #region DebugInfo
        public string DebugInfo
        {
            get
            {
                try
                {
                    // Fields: CW is this wrapper's id, C is the object id, FW and F are the feed
                    // wrapper's id and the feed's object id, GC is the guide flag, and Pr is
                    // whether the feed is a bound preview. Any failure yields an empty string.
                    return string.Format("CW {0} C {1} FW {2} F {3} GC {4} Pr {5}", MyUniqueId, ObjectId, Feed.MyUniqueId, Feed.ObjectId, IsGuideChannel, (Feed.ObjectId != 0) && (Feed.IsPreview));
                }
                catch (Exception)
                {
                }
                return "";
            }
        }
        #endregion

        #region Feed
        private RSSFeed m_feed;

        /// <summary>
        /// The first result is cached in m_feed, including the id-0 fallback. A channel read before
        /// it had an object keeps that placeholder wrapper, and SubscribeImpl later binds the
        /// placeholder in place.
        /// </summary>
        public RSSFeed Feed
        {
            get
            {
                if (m_feed != null)
                {
                    return m_feed;
                }

                RSSFeed oFeed = null;

                if (ObjectId != 0)
                {
                    if (Object != null)
                    {
                        try
                        {
                            CRSSFeed oCOMFeed = Object.Feed;

                            if (oCOMFeed != null)
                            {
                                // Looks up the manager's wrapper for this feed id, so channels on
                                // the same feed can share one feed wrapper.
                                oFeed = (RSSFeed)TVTonicManager.Current.GetWrapper(oCOMFeed.RSSFeedId, typeof(RSSFeed));
                                
                                TVTonicManager.Current.Log.Debug(String.Format("RSSChannel.Feed: CW-{0} C-{1} FW-{2} F-{3}", MyUniqueId, ObjectId, oFeed.MyUniqueId, oFeed.ObjectId));
                            }
                        }
                        catch (Exception e)
                        {
                            TVTonicManager.Current.Log.Error(String.Format("RSSChannel.Feed: CW-{0} {1}", MyUniqueId, e.Message));
                        }

                    }
                    // No guide feeds will be permanent so skip the back reference using the URL

                }

                if (oFeed == null)
                {
                    // With no real feed, a new feed wrapper bound to no object (id 0) is used.
                    oFeed = (RSSFeed)TVTonicManager.Current.GetWrapper(0, typeof(RSSFeed));
                }
                if (oFeed == null)
                {
                    TVTonicManager.Current.Log.Debug(String.Format("RSSChannel.Feed: CW-{0} Feed is null", MyUniqueId));
                }

                m_feed = oFeed;

                return m_feed;
            }
        }
        #endregion
        #region CacheDropText

        public string CacheDropText
        {
            get
            {
                // Both values are divided by 1024.0 and printed in "N" format. For example, a
                // DiskSpaceUsed of 3072 shows as "3.00" in a culture with two decimal digits.
                return string.Format("Disk Space Used: {0:N} GB\nSpace Allocated: {1:N} GB", DiskSpaceUsed / 1024.0, MaxDiskSpace / 1024.0);
            }
        }
        #endregion

        #region ItemsMarkedForDeleteCount
        public int ItemsMarkedForDeleteCount
        {
            get
            {
                // An unbound wrapper has no items and reports 0.
                if (Object == null)
                {
                    return 0;
                }

                int nItemsMarkedForDeleteCount = 0;

                foreach (CRSSItem oItem in Object.Items)
                {
                    // Items already marked deleted are not counted, even if their delete flag is
                    // still set.
                    if (!oItem.StatusCheck(ObjectStatus.statusDeleted))
                    {
                        if (oItem.MarkedForDelete)
                        {
                            nItemsMarkedForDeleteCount++;
                        }
                    }

                }

                return nItemsMarkedForDeleteCount;
            }
        }
        #endregion

        #region DeleteMarkedItems
        /// <summary>
        /// Each marked item in the playlist is soft-deleted. A failure on one item is logged, and
        /// its flag is cleared in the finally block regardless. A failure of the loop itself is
        /// logged. ItemUpdateNotify runs in every case.
        /// </summary>
        public void DeleteMarkedItems()
        {
            try
            {
                try
                {

                    foreach (RSSItem item in PlayList)
                    {
                        if (item.MarkedForDelete)
                        {
                            TVTonicManager.Current.Log.Debug(String.Format("RSSChannel.DeleteMarkedItems Channel '{0}' Delete Item '{1}'", Title, item.Title));
                            try
                            {
                                item.SoftDelete();
                            }
                            catch (Exception e)
                            {
                                TVTonicManager.Current.Log.Debug(String.Format("RSSChannel.DeleteMarkedItems Channel '{0}' Delete Item '{1}' {2}", Title, item.Title, e.Message));
                            }
                            finally
                            {
                                item.MarkedForDelete = false;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    TVTonicManager.Current.Log.Error(String.Format("RSSChannel.DeleteMarkedItems Channel '{0}' {1}", Title, e.Message));
                }

            }
            finally
            {
                ItemUpdateNotify();
            }
        }
        #endregion

        #region DropText
        public string DropText
        {
            get
            {
                try
                {

                    int nItemsTouched = 0;
                    int nItemsActive = 0;
                    int nItemsUnTouched = 0;

                    // Counts only items of type "segment" that are not marked deleted, split into
                    // touched and untouched. A null Object throws here, and the getter returns an
                    // empty string.
                    foreach (CRSSItem oItem in Object.Items)
                    {
                        if (oItem.ItemType == "segment")
                        {
                            if (!oItem.StatusCheck(ObjectStatus.statusDeleted))
                            {
                                nItemsActive++;

                                if (oItem.Touched)
                                {
                                    nItemsTouched++;
                                }
                                else
                                {
                                    nItemsUnTouched++;
                                }
                            }
                        }
                    }
                    string Info;

                    if (nItemsActive == 0)
                    {
                        Info = string.Format("no Items Available\nat this time");
                    }
                    else if (nItemsActive == 1)
                    {
                        Info = string.Format("1 item available\nupdated {0}", TVTonicManager.Current.GetDateSpanAsString(LastUpdatedDateTime));
                    }
                    else
                    {
                        // For example, 5 active segments of which 2 are touched give "3 new of 5
                        // items" plus the update age on the second line.
                        Info = string.Format("{0} new of {1} items\nupdated {2}", nItemsUnTouched, nItemsActive, TVTonicManager.Current.GetDateSpanAsString(LastUpdatedDateTime));
                    }
                    if (TVTonicManager.Current.Verbose)
                    {
                        // In verbose mode the wrapper id and object id are appended on an extra
                        // line.
                        Info += String.Format("\nCW {0} C {1}", MyUniqueId, ObjectId);
                    }

                    return Info;
                }
                catch (Exception e)
                {
                    TVTonicManager.Current.Log.Error(string.Format("BuildChannelDropText: {0}", e.Message));
                }
                return "";


            }
        }
        #endregion


        /// <summary>
        /// Raises the three notices that depend on the item list: the playlist, the
        /// marked-for-delete count and the summary text.
        /// </summary>
        public void ItemUpdateNotify()
        {
            FirePropertyUpdated("PlayList");
            FirePropertyUpdated("ItemsMarkedForDeleteCount");
            FirePropertyUpdated("DropText");
        }

    }

}
