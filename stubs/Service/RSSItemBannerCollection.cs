// Stands in for the background service's companion banners of an item.
using System;
using JaltaVex;

namespace WXRSS
{
    public class RSSItemBannerCollection : ServiceCollection<RSSItemBanner>, CRSSItemBannerCollection
    {
        internal RSSItemBannerCollection()
        {
        }

        public void Add(object pObject)
        {
            throw new NotImplementedException();
        }

        public CRSSItemBanner ItemByIndex(int nIndex)
        {
            return ByIndex(nIndex);
        }

        public void Remove(CRSSItemBanner pItemBanner)
        {
            throw new NotImplementedException();
        }
    }
}
