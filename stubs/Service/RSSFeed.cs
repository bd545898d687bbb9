// Stands in for the background service's feed: the RSS 2.0 document at its URL (a file path, a
// file:// or an http:// URL), read into its channels, and its subscription.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using JaltaVex;

namespace WXRSS
{
    public class RSSFeed : ServiceObject, CRSSFeed
    {
        private RSSChannelCollection m_oChannels = new RSSChannelCollection();
        private CustomPropertyCollection m_oCustomProperties = new CustomPropertyCollection();
        private Uri m_oLocation;

        internal RSSFeed(Service oService, string sUrl) : base(oService)
        {
            URL = sUrl;
            if (!Uri.TryCreate(sUrl, UriKind.Absolute, out m_oLocation))
                m_oLocation = new Uri(Path.GetFullPath(sUrl));
            DefaultPath = "";
            Version = "";
            PollingRate = "";
            Info = "";
            ServiceUUID = "";
            AdService = "";
            TalriTorCategory = "";
            Type = "";
            Status = ObjectStatus.statusUnknown;
        }

        public int RSSFeedId
        {
            get { return Id; }
            set { throw new NotImplementedException(); }
        }

        public string URL { get; private set; }
        public string DefaultPath { get; set; }
        public string Version { get; set; }
        public string PollingRate { get; set; }
        public string Info { get; set; }
        public string ServiceUUID { get; set; }
        public string AdService { get; set; }
        public string TalriTorCategory { get; set; }
        public string Type { get; private set; }
        public int Checksum { get; set; }
        public bool IsPreview { get; set; }
        public bool OnChannelMenu { get; set; }
        public FeedState State { get; set; }
        public RefreshType RefreshType { get; set; }
        public ObjectStatus Status { get; private set; }
        public DateTime DateSubscribed { get; internal set; }
        public DateTime LastRefresh { get; private set; }
        public DateTime PubDate { get; private set; }

        /// <summary>
        /// Whether the document is one of the service's own, whose items carry descriptors.
        /// </summary>
        public bool IsTVTonic { get; private set; }

        /// <summary>
        /// The document is read from its URL, not kept in the cache.
        /// </summary>
        public JaltaVex.ICacheObject CacheObject
        {
            get { return null; }
        }

        public CRSSChannelCollection Channels
        {
            get { return m_oChannels; }
        }

        public CRSSChannel Channel
        {
            get { return m_oChannels.ByIndex(0); }
        }

        public int ChannelCount
        {
            get { return m_oChannels.Count; }
        }

        public CCustomPropertyCollection CustomProperties
        {
            get { return m_oCustomProperties; }
        }

        public double DiskSpaceUsed
        {
            get { return m_oChannels.Items.Sum(o => o.DiskSpaceUsed); }
        }

        /// <summary>
        /// The document's file when its URL names one on this machine, else "".
        /// </summary>
        public string LocalPathName
        {
            get { return WXRSS.CacheObject.LocalFilePath(m_oLocation.AbsoluteUri) ?? ""; }
        }

        public string ExpandedLocalPathName
        {
            get { return LocalPathName; }
        }

        internal RSSChannelCollection ChannelList
        {
            get { return m_oChannels; }
        }

        /// <summary>
        /// Reads the document into the feed's channels, one for each channel element. A document
        /// that cannot be read leaves the feed without channels, as the service reads a feed later,
        /// and the reason is printed.
        /// </summary>
        internal void Read()
        {
            XmlDocument oDoc = new XmlDocument();
            oDoc.XmlResolver = null;
            try
            {
                using (WebClient oClient = new WebClient())
                    oDoc.Load(new MemoryStream(oClient.DownloadData(m_oLocation)));
            }
            catch (Exception ex) when (ex is WebException || ex is XmlException)
            {
                Console.Error.WriteLine("TVTonic service: the feed {0} cannot be read: {1}", URL, ex.Message);
                return;
            }
            Version = oDoc.DocumentElement.GetAttribute("version");
            IsTVTonic = oDoc.SelectSingleNode("/rss/channel/item/descriptor") != null;
            foreach (XmlElement oNode in oDoc.SelectNodes("/rss/channel"))
            {
                RSSChannel oChannel = new RSSChannel(Service, this);
                oChannel.Read(oNode, m_oLocation);
                m_oChannels.Items.Add(oChannel);
            }
            Type = "RSS";
            Status = ObjectStatus.statusAvailable;
            LastRefresh = DateTime.Now;
            if (m_oChannels.Count > 0)
                PubDate = m_oChannels.ByIndex(0).PubDate;
        }

        /// <summary>
        /// A preview becomes a lasting subscription.
        /// </summary>
        public void MakePerm()
        {
            IsPreview = false;
            State = FeedState.FromNone;
            TempObj = false;
            foreach (RSSChannel oChannel in m_oChannels)
                Service.RSSMgr.RaiseObjectUpdated(oChannel, "FeedState");
        }

        /// <summary>
        /// Whether the URL is the feed's, as given or as the same absolute URL.
        /// </summary>
        public bool IsSame(string bsUrl)
        {
            Uri oUri;
            return bsUrl == URL || (Uri.TryCreate(bsUrl, UriKind.Absolute, out oUri) && oUri == m_oLocation);
        }

        public void Parse()
        {
            throw new NotImplementedException();
        }

        public void Register(ICacheMgr pCacheMgr)
        {
            throw new NotImplementedException();
        }

        public void Unregister(ICacheMgr pCacheMgr)
        {
            throw new NotImplementedException();
        }

        public void Refresh(bool vbOnDemand)
        {
            throw new NotImplementedException();
        }

        public void SoftDelete()
        {
            throw new NotImplementedException();
        }

        public void AcquireLicense()
        {
            throw new NotImplementedException();
        }

        public void BackOfficeSubscribe()
        {
            throw new NotImplementedException();
        }

        public void BackOfficeUnsubscribe()
        {
            throw new NotImplementedException();
        }

        public void Subscribe()
        {
            throw new NotImplementedException();
        }

        public void Unsubscribe()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The trimmed text of a child element, "" when there is none.
        /// </summary>
        internal static string Text(XmlElement oNode, string sName)
        {
            XmlElement oChild = oNode[sName];
            return oChild == null ? "" : oChild.InnerText.Trim();
        }

        /// <summary>
        /// An RFC 822 date of the feed (its zone as GMT or +hhmm), DateTime.MinValue when there is
        /// none.
        /// </summary>
        internal static DateTime Date(string sText)
        {
            DateTime dtDate;
            string sDate = Regex.Replace(sText, @"([+-]\d\d)(\d\d)$", "$1:$2");
            if (DateTime.TryParse(sDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtDate))
                return dtDate;
            return DateTime.MinValue;
        }

        internal static double Number(string sText)
        {
            double fNumber;
            double.TryParse(sText, NumberStyles.Float, CultureInfo.InvariantCulture, out fNumber);
            return fNumber;
        }
    }
}
