// Stands in for the background service's items of a channel, keyed by their GUIDs.
using System;
using System.Collections.Generic;
using System.Linq;
using JaltaVex;

namespace WXRSS
{
    public class RSSItemCollection : ServiceCollection<RSSItem>, CRSSItemCollection
    {
        internal RSSItemCollection()
        {
        }

        internal RSSItemCollection(IEnumerable<RSSItem> oItems) : base(oItems)
        {
        }

        public int TouchedCount
        {
            get { return Items.Count(o => o.Touched); }
        }

        public CRSSItem ItemByIndex(int nIndex)
        {
            return ByIndex(nIndex);
        }

        /// <summary>
        /// The item of that GUID; without a GUID, the item of that title and description. Null
        /// when there is none.
        /// </summary>
        public CRSSItem FindExistingItem(string bsGUID, string bsTitle, string bsDescription)
        {
            if (!String.IsNullOrEmpty(bsGUID))
                return Items.FirstOrDefault(o => o.ItemGUID == bsGUID);
            return Items.FirstOrDefault(o => o.Title == bsTitle && o.Description == bsDescription);
        }

        public void Sort(string bsPropertyName, bool bAscending)
        {
            throw new NotImplementedException();
        }

        public void Add(object pObject)
        {
            throw new NotImplementedException();
        }

        public void Register(ICacheMgr pCacheMgr, string bsGroupName)
        {
            throw new NotImplementedException();
        }

        public void Unregister(ICacheMgr pCacheMgr, string bsGroupName)
        {
            throw new NotImplementedException();
        }

        public void SoftDelete()
        {
            throw new NotImplementedException();
        }

        public CRSSItemCollection ItemsByEnclosuresWith(string bsEnclosurePropertyName, object vEnclosurePropertyVal)
        {
            throw new NotImplementedException();
        }

        public void Remove(CRSSItem pItem)
        {
            throw new NotImplementedException();
        }

        protected override string KeyOf(RSSItem oItem)
        {
            return oItem.ItemGUID;
        }
    }
}
