// Stands in for the background service's category of a channel or an item, as its feed gave it.
using System;
using JaltaVex;

namespace WXRSS
{
    public class RSSCategory : ServiceObject, CRSSCategory
    {
        internal RSSCategory(Service oService, string sDomain, string sValue) : base(oService)
        {
            Domain = sDomain;
            CategoryValue = sValue;
        }

        public int RSSCategoryId
        {
            get { return Id; }
            set { throw new NotImplementedException(); }
        }

        public string CategoryValue { get; set; }
        public string Domain { get; set; }
    }
}
