// Stands in for the background service's channel of a feed, as its feed gave it and as the add-in
// set it, with its items, its image and its cache group.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using JaltaVex;
using WXCacheMgr;

namespace WXRSS
{
    public class RSSChannel : ServiceObject, CRSSChannel
    {
        private RSSFeed m_oFeed;
        private CacheGroup m_oGroup;
        private RSSItemCollection m_oItems = new RSSItemCollection();
        private RSSCategoryCollection m_oCategories = new RSSCategoryCollection();
        private CustomPropertyCollection m_oCustomProperties = new CustomPropertyCollection();

        internal RSSChannel(Service oService, RSSFeed oFeed) : base(oService)
        {
            m_oFeed = oFeed;
            string sName = String.Format("Channel{0}", Id);
            m_oGroup = (CacheGroup)oService.CacheMgr.AddGroup(sName, sName, WXCacheMgr.GroupPriority.groupPriorityUnknown, false);
            Title = "";
            TrackingLevel = "";
            AdService = "";
            TalriTorCategory = "";
            CustomProperty = "";
            ChannelFormat = "";
            Program = "";
        }

        public int RSSChannelId
        {
            get { return Id; }
            set { throw new NotImplementedException(); }
        }

        public string Title { get; set; }
        public string Link { get; set; }
        public string Description { get; set; }
        public string Language { get; set; }
        public string Copyright { get; set; }
        public string ManagingEditor { get; set; }
        public string WebMaster { get; set; }
        public string Generator { get; set; }
        public string Docs { get; set; }
        public string Rating { get; set; }
        public DateTime PubDate { get; set; }
        public DateTime LastBuildDate { get; set; }
        public int TTL { get; set; }
        public int Priority { get; set; }
        public string TrackingLevel { get; set; }
        public string AdService { get; set; }
        public string TalriTorCategory { get; set; }
        public string CustomProperty { get; set; }
        public string ChannelFormat { get; set; }
        public string Program { get; set; }
        public CRSSChannelImage Image { get; set; }

        public string ServiceUUID
        {
            get { return m_oFeed.ServiceUUID; }
        }

        public bool OnChannelMenu
        {
            get { return m_oFeed.OnChannelMenu; }
            set { m_oFeed.OnChannelMenu = value; }
        }

        public bool IsPreview
        {
            get { return m_oFeed.IsPreview; }
            set { m_oFeed.IsPreview = value; }
        }

        public bool IsTVTonic
        {
            get { return m_oFeed.IsTVTonic; }
        }

        public CRSSFeed Feed
        {
            get { return m_oFeed; }
        }

        public CRSSItemCollection Items
        {
            get { return m_oItems; }
        }

        public CRSSCategoryCollection Categories
        {
            get { return m_oCategories; }
        }

        public CCustomPropertyCollection CustomProperties
        {
            get { return m_oCustomProperties; }
        }

        public JaltaVex.ICacheGroup CacheGroup
        {
            get { return m_oGroup; }
        }

        internal CacheGroup Group
        {
            get { return m_oGroup; }
        }

        public int CacheGroupId
        {
            get { return m_oGroup.CacheGroupId; }
        }

        public double DiskSpaceUsed
        {
            get { return m_oGroup.DiskSpaceUsed; }
        }

        public double MaxDiskSpace
        {
            get { return m_oGroup.MaxDiskSpace; }
            set { m_oGroup.MaxDiskSpace = value; }
        }

        public double MinDiskSpace
        {
            get { return m_oGroup.MinDiskSpace; }
            set { m_oGroup.MinDiskSpace = value; }
        }

        public bool DownloadsDisabled
        {
            get { return m_oGroup.DownloadsDisabled; }
            set { m_oGroup.DownloadsDisabled = value; }
        }

        public bool DownloadsDisableable
        {
            get { return m_oGroup.DownloadsDisableable; }
            set { m_oGroup.DownloadsDisableable = value; }
        }

        public string ExpandedLocalPathName
        {
            get { return m_oGroup.ExpandedLocalPathName; }
        }

        /// <summary>
        /// The items sorted by the named property (1 ascending, 0 descending); filter 0 keeps every
        /// item whatever its state, another filter only those not deleted.
        /// </summary>
        public CRSSItemCollection get_ItemsFiltered(int lFilter, string bsSortProperty, int lSortDirection)
        {
            IEnumerable<RSSItem> oItems = m_oItems.Items.Where(o => lFilter == 0 || !o.Deleted);
            return new RSSItemCollection(RSSItemCollection.Sorted(oItems, bsSortProperty, lSortDirection));
        }

        /// <summary>
        /// Reads the channel from its element of the feed: the RSS 2.0 elements, its image and its
        /// items, whose content goes into the channel's cache group.
        /// </summary>
        internal void Read(XmlElement oNode, Uri oBase)
        {
            Title = RSSFeed.Text(oNode, "title");
            Link = RSSFeed.Text(oNode, "link");
            Description = RSSFeed.Text(oNode, "description");
            Language = RSSFeed.Text(oNode, "language");
            Copyright = RSSFeed.Text(oNode, "copyright");
            ManagingEditor = RSSFeed.Text(oNode, "managingEditor");
            WebMaster = RSSFeed.Text(oNode, "webMaster");
            Generator = RSSFeed.Text(oNode, "generator");
            Docs = RSSFeed.Text(oNode, "docs");
            Rating = RSSFeed.Text(oNode, "rating");
            PubDate = RSSFeed.Date(RSSFeed.Text(oNode, "pubDate"));
            LastBuildDate = RSSFeed.Date(RSSFeed.Text(oNode, "lastBuildDate"));
            TTL = (int)RSSFeed.Number(RSSFeed.Text(oNode, "ttl"));
            foreach (XmlElement oCategory in oNode.SelectNodes("category"))
                m_oCategories.Items.Add(new RSSCategory(Service, oCategory.GetAttribute("domain"), oCategory.InnerText.Trim()));
            XmlElement oImageNode = oNode["image"];
            if (oImageNode != null)
            {
                SetImage(new Uri(oBase, RSSFeed.Text(oImageNode, "url")).AbsoluteUri);
                RSSChannelImage oImage = (RSSChannelImage)Image;
                oImage.Title = RSSFeed.Text(oImageNode, "title");
                oImage.Link = RSSFeed.Text(oImageNode, "link");
                oImage.Width = (int)RSSFeed.Number(RSSFeed.Text(oImageNode, "width"));
                oImage.Height = (int)RSSFeed.Number(RSSFeed.Text(oImageNode, "height"));
            }
            foreach (XmlElement oItemNode in oNode.SelectNodes("item"))
            {
                RSSItem oItem = new RSSItem(Service, this);
                oItem.Read(oItemNode, oBase, m_oGroup);
                m_oItems.Items.Add(oItem);
            }
        }

        /// <summary>
        /// Gives the channel a new image of that URL, its content in the channel's cache group.
        /// </summary>
        internal void SetImage(string sUrl)
        {
            RSSChannelImage oImage = new RSSChannelImage(Service);
            CacheObject oCache = new CacheObject(Service);
            oCache.URL = sUrl;
            oImage.CacheObject = oCache;
            m_oGroup.RegisterObject(oCache);
            Image = oImage;
        }

        public void Register(JaltaVex.ICacheMgr pCacheMgr)
        {
            throw new NotImplementedException();
        }

        public void Unregister(JaltaVex.ICacheMgr pCacheMgr)
        {
            throw new NotImplementedException();
        }

        public void SoftDelete()
        {
            throw new NotImplementedException();
        }
    }
}
