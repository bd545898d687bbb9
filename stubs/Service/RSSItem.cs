// Stands in for the background service's item of a channel, as its feed gave it, with what the
// viewer has done to it (touched, marked for delete, deleted).
using System;
using System.Xml;
using JaltaVex;

namespace WXRSS
{
    public class RSSItem : ServiceObject, CRSSItem
    {
        private RSSEnclosureCollection m_oEnclosures = new RSSEnclosureCollection();
        private RSSCategoryCollection m_oCategories = new RSSCategoryCollection();
        private RSSItemBannerCollection m_oBanners = new RSSItemBannerCollection();
        private CustomPropertyCollection m_oCustomProperties = new CustomPropertyCollection();
        private ObjectStatus m_eStatus = ObjectStatus.statusAvailable;

        internal RSSItem(Service oService, RSSChannel oChannel) : base(oService)
        {
            Channel = oChannel;
            Title = "";
            Link = "";
            Description = "";
            Author = "";
            Comments = "";
            ItemGUID = "";
            Source = "";
            SourceURL = "";
            Descriptor = "";
            ItemType = "";
            Priority = "";
            FileFormat = "";
        }

        public int RSSItemId
        {
            get { return Id; }
            set { throw new NotImplementedException(); }
        }

        public CRSSChannel Channel { get; private set; }
        public string Title { get; set; }
        public string Link { get; set; }
        public string Description { get; set; }
        public string Author { get; set; }
        public string Comments { get; set; }
        public string ItemGUID { get; set; }
        public string Source { get; set; }
        public string SourceURL { get; set; }
        public DateTime PubDate { get; set; }
        public string Descriptor { get; set; }
        public string ItemType { get; private set; }
        public string Priority { get; set; }
        public DateTime LastPlay { get; set; }
        public double Duration { get; set; }
        public int PlayCount { get; private set; }
        public string FileFormat { get; private set; }
        public bool Touched { get; set; }
        public bool MarkedForDelete { get; set; }

        public CRSSEnclosureCollection Enclosures
        {
            get { return m_oEnclosures; }
        }

        public CRSSCategoryCollection Categories
        {
            get { return m_oCategories; }
        }

        public CRSSItemBannerCollection Banners
        {
            get { return m_oBanners; }
        }

        public CCustomPropertyCollection CustomProperties
        {
            get { return m_oCustomProperties; }
        }

        /// <summary>
        /// The MIME type of its first enclosure.
        /// </summary>
        public string Type
        {
            get { return m_oEnclosures.Count == 0 ? "" : m_oEnclosures.ByIndex(0).Type; }
        }

        /// <summary>
        /// Whether its first enclosure's content is on this machine.
        /// </summary>
        public bool IsLocal
        {
            get
            {
                if (m_oEnclosures.Count == 0)
                    return false;
                WXCacheMgr.CCacheObject oCache = (WXCacheMgr.CCacheObject)m_oEnclosures.ByIndex(0).CacheObject;
                return oCache.Status == WXCacheMgr.ObjectStatus.local;
            }
        }

        public string ExpandedLocalPathName
        {
            get { return IsLocal ? m_oEnclosures.ByIndex(0).ExpandedLocalPathName : ""; }
        }

        public bool Deleted
        {
            get { return m_eStatus == ObjectStatus.statusDeleted; }
        }

        /// <summary>
        /// Reads the item from its element of the feed: the RSS 2.0 elements, the enclosures (whose
        /// URLs may be relative to the feed's), and the service's own elements: "descriptor" (its
        /// content is the item's descriptor XML), "itemType" ("segment" when absent) and "banner"
        /// (attributes named after the banner's properties).
        /// </summary>
        internal void Read(XmlElement oNode, Uri oBase, CacheGroup oGroup)
        {
            Title = RSSFeed.Text(oNode, "title");
            Link = RSSFeed.Text(oNode, "link");
            Description = RSSFeed.Text(oNode, "description");
            Author = RSSFeed.Text(oNode, "author");
            Comments = RSSFeed.Text(oNode, "comments");
            ItemGUID = RSSFeed.Text(oNode, "guid");
            Source = RSSFeed.Text(oNode, "source");
            if (oNode["source"] != null)
                SourceURL = oNode["source"].GetAttribute("url");
            PubDate = RSSFeed.Date(RSSFeed.Text(oNode, "pubDate"));
            if (oNode["descriptor"] != null)
                Descriptor = oNode["descriptor"].InnerXml.Trim();
            ItemType = oNode["itemType"] == null ? "segment" : RSSFeed.Text(oNode, "itemType");
            foreach (XmlElement oCategory in oNode.SelectNodes("category"))
                m_oCategories.Items.Add(new RSSCategory(Service, oCategory.GetAttribute("domain"), oCategory.InnerText.Trim()));
            foreach (XmlElement oEnclosureNode in oNode.SelectNodes("enclosure"))
            {
                CacheObject oCache = new CacheObject(Service);
                oCache.URL = new Uri(oBase, oEnclosureNode.GetAttribute("url")).AbsoluteUri;
                oCache.Type = oEnclosureNode.GetAttribute("type");
                oCache.LastKnownSize = RSSFeed.Number(oEnclosureNode.GetAttribute("length"));
                RSSEnclosure oEnclosure = new RSSEnclosure(Service);
                oEnclosure.CacheObject = oCache;
                oGroup.RegisterObject(oCache);
                m_oEnclosures.Items.Add(oEnclosure);
            }
            foreach (XmlElement oBannerNode in oNode.SelectNodes("banner"))
            {
                RSSItemBanner oBanner = new RSSItemBanner(Service);
                oBanner.ItemGUID = oBannerNode.GetAttribute("itemGUID");
                oBanner.Type = oBannerNode.GetAttribute("type");
                oBanner.Medium = oBannerNode.GetAttribute("medium");
                oBanner.Provider = oBannerNode.GetAttribute("provider");
                oBanner.Region = oBannerNode.GetAttribute("region");
                oBanner.Position = oBannerNode.GetAttribute("position");
                oBanner.Start = (int)RSSFeed.Number(oBannerNode.GetAttribute("start"));
                oBanner.Duration = (int)RSSFeed.Number(oBannerNode.GetAttribute("duration"));
                oBanner.ClickThruCmd = oBannerNode.GetAttribute("clickThruCmd");
                oBanner.TrackingUrl = oBannerNode.GetAttribute("trackingUrl");
                m_oBanners.Items.Add(oBanner);
            }
        }

        /// <summary>
        /// Deletes its enclosures with their local files, and the item counts as deleted.
        /// </summary>
        public void SoftDelete()
        {
            foreach (RSSEnclosure oEnclosure in m_oEnclosures)
                oEnclosure.SoftDelete();
            m_eStatus = ObjectStatus.statusDeleted;
        }

        public bool StatusCheck(ObjectStatus Status)
        {
            return m_eStatus == Status;
        }

        public void Register(ICacheMgr pCacheMgr, string bsGroupName)
        {
            throw new NotImplementedException();
        }

        public void Unregister(ICacheMgr pCacheMgr, string bsGroupName)
        {
            throw new NotImplementedException();
        }

        public void Refresh(bool vbOnDemand)
        {
            throw new NotImplementedException();
        }

        public bool CategoryCheck(string bsDomain, string bsValue)
        {
            throw new NotImplementedException();
        }

        public void SetDateCP(string bsName, DateTime newVal)
        {
            throw new NotImplementedException();
        }

        public void SetStringCP(string bsName, string newVal)
        {
            throw new NotImplementedException();
        }

        public void SetDoubleCP(string bsName, double newVal)
        {
            throw new NotImplementedException();
        }

        public void SetLongCP(string bsName, int newVal)
        {
            throw new NotImplementedException();
        }
    }
}
