// Stands in for the background service's companion banner of an item, as its feed gave it: the
// banner item (by GUID) to show while the item plays, from Start for Duration seconds.
using System;
using JaltaVex;

namespace WXRSS
{
    public class RSSItemBanner : ServiceObject, CRSSItemBanner
    {
        internal RSSItemBanner(Service oService) : base(oService)
        {
        }

        public int RSSItemBannerId
        {
            get { return Id; }
            set { throw new NotImplementedException(); }
        }

        public string ItemGUID { get; set; }
        public string Type { get; set; }
        public string Medium { get; set; }
        public string Provider { get; set; }
        public string Region { get; set; }
        public string Position { get; set; }
        public int Start { get; set; }
        public int Duration { get; set; }
        public string ClickThruCmd { get; set; }
        public string TrackingUrl { get; set; }
    }
}
