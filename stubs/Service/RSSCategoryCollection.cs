// Stands in for the background service's categories of a channel or an item, keyed by their values.
using System;
using JaltaVex;

namespace WXRSS
{
    public class RSSCategoryCollection : ServiceCollection<RSSCategory>, CRSSCategoryCollection
    {
        internal RSSCategoryCollection()
        {
        }

        public void Add(object pObject)
        {
            throw new NotImplementedException();
        }

        public CRSSCategory CategoryByIndex(int nIndex)
        {
            return ByIndex(nIndex);
        }

        public bool CategoryExists(string bsDomain, string bsValue)
        {
            throw new NotImplementedException();
        }

        public void Remove(CRSSCategory pCategory)
        {
            throw new NotImplementedException();
        }

        public CRSSCategory ItemByIndex(int nIndex)
        {
            return ByIndex(nIndex);
        }

        protected override string KeyOf(RSSCategory oItem)
        {
            return oItem.CategoryValue;
        }
    }
}
