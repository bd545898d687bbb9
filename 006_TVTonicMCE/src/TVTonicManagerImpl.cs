using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.MediaCenter.Hosting;
using Microsoft.MediaCenter.UI;
using JaltaVex;
using log4net;

namespace TVTonicMCE
{
    /// <summary>
    /// The add-in's state: the feed manager and its events, the registry of wrappers by object id,
    /// what plays and what is highlighted, the pages and the settings the model reads.
    /// </summary>
    public class TVTonicManagerImpl
    {
        #region Members
        private ILog m_oLog = LogManager.GetLogger(typeof(TVTonicManager));
        private Dictionary<int, object> m_oWrappers = new Dictionary<int, object>();
        private RSSMgr m_oRSSMgr = null;
        private CRSSMgr m_oEventSource = null;
        private SubscribedChannelsCollection m_oSubscribedChannels = null;
        private RSSItem m_oActiveItem = null;
        private RSSItem m_oHighlightedItem = null;
        private RSSChannel m_oActiveChannel = null;
        private string m_sApplicationId = "";
        private string m_sClientRunningPage = "";
        private string m_sClientStoppedPage = "";
        private bool m_bVerbose = false;
        #endregion

        #region Constructor
        public TVTonicManagerImpl()
        {
        }

        /// <summary>
        /// Binds the manager to the feed manager of the running service. Its wrapper carries the
        /// feed manager's own id, so that the collections read from it (Feeds, CustomProperties,
        /// TrackingRecords) find their owner.
        /// </summary>
        public void InitObject()
        {
            m_oRSSMgr = new RSSMgr("plugin:RSSMgr");
            m_oRSSMgr.ObjectId = m_oRSSMgr.RSSMgrId;
        }
        #endregion

        #region Properties
        public ILog Log
        {
            get { return m_oLog; }
        }

        public VideoJock.VJ VJ
        {
            get { return VideoJock.VJ.Current; }
        }

        public RSSMgr RSSMgr
        {
            get
            {
                if (m_oRSSMgr == null)
                {
                    InitObject();
                }
                return m_oRSSMgr;
            }
        }

        public SubscribedChannelsCollection SubscribedChannels
        {
            get
            {
                if (m_oSubscribedChannels == null)
                {
                    m_oSubscribedChannels = new SubscribedChannelsCollection();
                }
                return m_oSubscribedChannels;
            }
        }

        /// <summary>
        /// The item that VJ plays, null when nothing plays.
        /// </summary>
        public RSSItem ActiveItem
        {
            get { return m_oActiveItem; }
        }

        /// <summary>
        /// The item that has the focus on the page.
        /// </summary>
        public RSSItem HighlightedItem
        {
            get { return m_oHighlightedItem; }
            set { m_oHighlightedItem = value; }
        }

        /// <summary>
        /// The channel of the item that VJ plays.
        /// </summary>
        public RSSChannel ActiveChannel
        {
            get { return m_oActiveChannel; }
        }

        /// <summary>
        /// The host's application id without braces; it names the service's interface folder.
        /// </summary>
        public string ApplicationId
        {
            get { return m_sApplicationId; }
            set { m_sApplicationId = value; }
        }

        /// <summary>
        /// Tags the subscriptions that this add-in makes: its application id.
        /// </summary>
        public string Program
        {
            get { return m_sApplicationId; }
        }

        public string ClientRunningPage
        {
            get { return m_sClientRunningPage; }
            set { m_sClientRunningPage = value; }
        }

        /// <summary>
        /// Shown when the service stops.
        /// </summary>
        public string ClientStoppedPage
        {
            get { return m_sClientStoppedPage; }
            set { m_sClientStoppedPage = value; }
        }

        /// <summary>
        /// Adds the wrapper ids to the texts that the pages show.
        /// </summary>
        public bool Verbose
        {
            get { return m_bVerbose; }
            set { m_bVerbose = value; }
        }

        /// <summary>
        /// Whether the guide server answers, asked as the guide is downloaded (WebRequest, so the
        /// framework's proxy setting applies); any answer, an error status too, counts.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                try
                {
                    WebRequest oRequest = WebRequest.Create("http://guide.example/");
                    oRequest.Method = "HEAD";
                    oRequest.Timeout = 2000;
                    oRequest.GetResponse().Close();
                    return true;
                }
                catch (WebException e)
                {
                    if (e.Response != null)
                    {
                        e.Response.Close();
                        return true;
                    }
                    Log.Debug(string.Format("IsConnected {0}", e.Message));
                }
                return false;
            }
        }

        public string UserAgent
        {
            get
            {
                return string.Format("TVTonicMCE/{0} (Media Center {1}; {2}; TVTonic {3})",
                    Versions.AssemblyVersion, Versions.MediaCenterVersion, Versions.OperatingSystemVersion.Trim(), Versions.ClientVersion);
            }
        }
        #endregion

        #region Launch and Rundown
        /// <summary>
        /// Hooks the feed manager's and VJ's events and shows the running page.
        /// </summary>
        public void Launch()
        {
            if (m_oEventSource == null)
            {
                m_oEventSource = RSSMgr.Object;
                m_oEventSource.OnObjectUpdated += new _IRSSMgrEvents_OnObjectUpdatedEventHandler(OnObjectUpdated);
                m_oEventSource.OnStopped += new _IRSSMgrEvents_OnStoppedEventHandler(OnStopped);
                VJ.Playing += OnPlaying;
                VJ.UserAgent = UserAgent;
            }
            AddInHost.Current.ApplicationContext.GoToPage(ClientRunningPage);
        }

        /// <summary>
        /// Unhooks the feed manager's and VJ's events; bRelease also drops the wrappers, so that
        /// the next launch binds to the service anew.
        /// </summary>
        public void Rundown(bool bRelease)
        {
            if (m_oEventSource != null)
            {
                m_oEventSource.OnObjectUpdated -= new _IRSSMgrEvents_OnObjectUpdatedEventHandler(OnObjectUpdated);
                m_oEventSource.OnStopped -= new _IRSSMgrEvents_OnStoppedEventHandler(OnStopped);
                VJ.Playing -= OnPlaying;
                m_oEventSource = null;
            }
            if (bRelease)
            {
                lock (m_oWrappers)
                {
                    m_oWrappers.Clear();
                }
                m_oRSSMgr = null;
                m_oSubscribedChannels = null;
                m_oActiveItem = null;
                m_oHighlightedItem = null;
                m_oActiveChannel = null;
            }
        }

        /// <summary>
        /// Starts another application's entry point and leaves this add-in running.
        /// </summary>
        public void LaunchEntryPointNoKill(Guid gApplicationId, Guid gEntryPointId)
        {
            AddInHost.Current.ApplicationContext.LaunchEntryPoint(gApplicationId, gEntryPointId);
        }
        #endregion

        #region Feed manager and VJ events
        /// <summary>
        /// Raised on the service's thread; the channel's or feed's wrapper gets it on the
        /// application thread. A new channel gets its wrapper here, others only when one exists.
        /// </summary>
        private void OnObjectUpdated(object pObject, string bsPropertyName)
        {
            Application.DeferredInvoke(delegate(object a)
            {
                try
                {
                    object[] args = { bsPropertyName };
                    if (pObject is IRSSChannel)
                    {
                        Type oType = (bsPropertyName == "ChannelAdded") ? typeof(RSSChannel) : null;
                        RSSChannel oChannel = (RSSChannel)GetWrapper(((IRSSChannel)pObject).RSSChannelId, oType);
                        if (oChannel != null)
                        {
                            oChannel.OnRSSChannelEvent(args);
                        }
                    }
                    else if (pObject is IRSSFeed)
                    {
                        RSSFeed oFeed = (RSSFeed)GetWrapper(((IRSSFeed)pObject).RSSFeedId, null);
                        if (oFeed != null)
                        {
                            oFeed.OnRSSFeedEvent(args);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Error(string.Format("OnObjectUpdated '{0}' {1}", bsPropertyName, e.Message));
                }
            });
        }

        /// <summary>
        /// The item that played and the one that plays now tell the pages of it.
        /// </summary>
        private void OnPlaying(VideoJock.VJCmd oCmd)
        {
            RSSItem oPrevious = m_oActiveItem;
            m_oActiveItem = (oCmd == null) ? null : (RSSItem)GetWrapper(oCmd.ItemId, typeof(RSSItem));
            m_oActiveChannel = (oCmd == null) ? null : (RSSChannel)GetWrapper(VJ.CurrentChannelId, typeof(RSSChannel));
            foreach (RSSItem oItem in new RSSItem[] { oPrevious, m_oActiveItem })
            {
                if (oItem != null)
                {
                    oItem.FirePropertyUpdated("IsPlaying");
                    oItem.FirePropertyUpdated("IsActive");
                }
            }
        }

        private void OnStopped()
        {
            Application.DeferredInvoke(delegate(object a)
            {
                AddInHost.Current.ApplicationContext.GoToPage(ClientStoppedPage);
            });
        }
        #endregion

        #region Wrappers
        /// <summary>
        /// Id 0 gives a fresh oType that is not registered. Another id gives the one registered
        /// wrapper of that object, made as oType(id) on first use; a null oType only looks up.
        /// </summary>
        public object GetWrapper(int nObjectId, Type oType)
        {
            if (nObjectId == 0)
            {
                return (oType == null) ? null : Activator.CreateInstance(oType);
            }
            lock (m_oWrappers)
            {
                object oWrapper;
                if (!m_oWrappers.TryGetValue(nObjectId, out oWrapper) && oType != null)
                {
                    oWrapper = Activator.CreateInstance(oType, nObjectId);
                    m_oWrappers[nObjectId] = oWrapper;
                }
                return oWrapper;
            }
        }

        /// <summary>
        /// Removes the wrapper only when it is the registered one.
        /// </summary>
        public void RemoveWrapper(object oWrapper)
        {
            lock (m_oWrappers)
            {
                foreach (KeyValuePair<int, object> entry in m_oWrappers)
                {
                    if (entry.Value == oWrapper)
                    {
                        m_oWrappers.Remove(entry.Key);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The subscribed channel of that id, not a guide channel's copy of it.
        /// </summary>
        public RSSChannel FindRealChannelById(int nChannelId)
        {
            if (nChannelId == 0)
            {
                return null;
            }
            return (RSSChannel)GetWrapper(nChannelId, typeof(RSSChannel));
        }
        #endregion

        #region Items and settings
        public void DeleteItem(RSSItem oItem)
        {
            oItem.SoftDelete();
        }

        /// <summary>
        /// Hides QuickTime channels when the feed manager's custom property SuppressQuickTime is
        /// non-zero.
        /// </summary>
        public bool GetSuppressQuickTime()
        {
            if (!Shrek.RSSMgrCustomPropertyExists("SuppressQuickTime"))
            {
                return false;
            }
            CCustomProperty oProperty = Shrek.GetRSSMgrCustomProperty("SuppressQuickTime");
            return oProperty != null && oProperty.LongValue != 0;
        }

        /// <summary>
        /// How long ago a day was: "today", "yesterday", "3 days ago", or "never" for no date.
        /// </summary>
        public string GetDateSpanAsString(DateTime dt)
        {
            if (dt.Year < 1900)
            {
                return "never";
            }
            int nDays = (DateTime.Today - dt.Date).Days;
            if (nDays <= 0)
            {
                return "today";
            }
            if (nDays == 1)
            {
                return "yesterday";
            }
            return string.Format("{0} days ago", nDays);
        }
        #endregion
    }
}
