// Stands in for the background service's feeds of the feed manager, keyed by their URLs.
using System;
using System.Linq;
using JaltaVex;

namespace WXRSS
{
    public class RSSFeedCollection : ServiceCollection<RSSFeed>, CRSSFeedCollection
    {
        internal RSSFeedCollection()
        {
        }

        /// <summary>
        /// The feed of that URL, null when there is none.
        /// </summary>
        public CRSSFeed Find(string bsUrl)
        {
            return Items.FirstOrDefault(o => o.IsSame(bsUrl));
        }

        public CRSSFeed FeedByIndex(int nIndex)
        {
            return ByIndex(nIndex);
        }

        public CRSSFeed ItemByIndex(int nIndex)
        {
            return ByIndex(nIndex);
        }

        public void Add(CRSSFeed pObject)
        {
            throw new NotImplementedException();
        }

        public void Remove(CRSSFeed pObject)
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

        public CRSSFeedCollection FeedsBy(string bsPropertyName, object vPropertyVal)
        {
            throw new NotImplementedException();
        }

        public void SoftDelete()
        {
            throw new NotImplementedException();
        }

        public void MakeCopy(CRSSFeedCollection pCopy)
        {
            throw new NotImplementedException();
        }

        protected override string KeyOf(RSSFeed oItem)
        {
            return oItem.URL;
        }
    }
}
