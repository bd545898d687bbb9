// Stands in for the background service's channel image: the picture that a channel shows, from its
// feed, the guide or the add-in, with the cache object of its URL.
using System;
using JaltaVex;

namespace WXRSS
{
    public class RSSChannelImage : CachedContent, CRSSChannelImage
    {
        internal RSSChannelImage(Service oService) : base(oService)
        {
            Title = "";
            Link = "";
        }

        public int RSSChannelImageId
        {
            get { return Id; }
            set { throw new NotImplementedException(); }
        }

        public string Title { get; set; }
        public string Link { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public void SoftDelete()
        {
            throw new NotImplementedException();
        }
    }
}
