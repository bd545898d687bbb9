// Stands in for the background service's channels of a feed or of the feed manager, keyed by their
// titles.
using System;
using System.Collections.Generic;
using JaltaVex;

namespace WXRSS
{
    public class RSSChannelCollection : ServiceCollection<RSSChannel>, CRSSChannelCollection
    {
        internal RSSChannelCollection()
        {
        }

        internal RSSChannelCollection(IEnumerable<RSSChannel> oChannels) : base(oChannels)
        {
        }

        public CRSSChannel ChannelByIndex(int nIndex)
        {
            return ByIndex(nIndex);
        }

        public CRSSChannel ItemByIndex(int nIndex)
        {
            return ByIndex(nIndex);
        }

        public void Add(object pObject)
        {
            throw new NotImplementedException();
        }

        public void Sort(string bsPropertyName)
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

        public void SoftDelete()
        {
            throw new NotImplementedException();
        }

        public CRSSChannelCollection ChannelsByCategoryWith(string bsCategoryName, string vCategoryValue)
        {
            throw new NotImplementedException();
        }

        public void RemoveByTitle(string bsTitle)
        {
            throw new NotImplementedException();
        }

        public void Remove(CRSSChannel pChannel)
        {
            throw new NotImplementedException();
        }

        public void MakeCopy(CRSSChannelCollection pCopy)
        {
            throw new NotImplementedException();
        }

        protected override string KeyOf(RSSChannel oItem)
        {
            return oItem.Title;
        }
    }
}
