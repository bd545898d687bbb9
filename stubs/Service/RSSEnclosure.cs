// Stands in for the background service's enclosure of an item: the media file that the item plays,
// with the cache object of its URL.
using System;
using JaltaVex;

namespace WXRSS
{
    public class RSSEnclosure : CachedContent, CRSSEnclosure
    {
        private CustomPropertyCollection m_oCustomProperties = new CustomPropertyCollection();

        internal RSSEnclosure(Service oService) : base(oService)
        {
        }

        public int RSSEnclosureId
        {
            get { return Id; }
            set { throw new NotImplementedException(); }
        }

        public CCustomPropertyCollection CustomProperties
        {
            get { return m_oCustomProperties; }
        }

        /// <summary>
        /// Its cache object is deleted with its local file.
        /// </summary>
        public void SoftDelete()
        {
            ((WXCacheMgr.CCacheObject)CacheObject).SoftDelete();
            Status = ObjectStatus.statusDeleted;
        }

        public void DeleteNotify()
        {
            throw new NotImplementedException();
        }
    }
}
