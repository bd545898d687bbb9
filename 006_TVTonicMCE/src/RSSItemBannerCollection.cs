/*
 * Wraps a COM item banner collection and returns RSSItemBanner wrappers keyed by each element's
 * RSSItemBannerId. Count falls back to 0 when unbound or on error. Add, ItemByIndex and Remove
 * forward by name to COM; Remove unwraps its argument and Add does not.
 */
using System;

using JaltaVex;
namespace TVTonicMCE
{
    public class RSSItemBannerCollection
        : ManagedCollection<CRSSItemBannerCollection,CRSSItemBanner,RSSItemBanner>
    {
        public RSSItemBannerCollection(CRSSItemBannerCollection col)
            : base(col)
        {
        }

        public RSSItemBannerCollection()
        {
        }

        public RSSItemBannerCollection(int nOwnerId, string sPropName)
            : base(nOwnerId, sPropName)
        {
        }
#region Count

        /// <summary>
        /// Returns 0 for an empty collection and also for an unbound or failing one.
        /// </summary>
        public int Count
        {
            get
            {
                try
                {
                    if (Object == null)
                        return 0;
                    return GetPropIntValue("Count");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// A null element returns an unbound wrapper rather than null.
        /// </summary>
        public RSSItemBanner GetItem(object oIndex)
        {
            RSSItemBanner retObject = new RSSItemBanner();
            CRSSItemBanner banner = (CRSSItemBanner)((IRSSItemBannerCollection)Object)[oIndex];		
            if (banner != null)
            {
                retObject.ObjectId = banner.RSSItemBannerId;
            }
            return retObject;
        }
#endregion

#region Methods
        /// <summary>
        /// ArgpObject is passed to COM as given.
        /// </summary>
        public void Add(object ArgpObject)
        {
            object[] parms = { ArgpObject };			
            InvokeMethod("Add",parms);
        }

        /// <summary>
        /// A null reply gives null. Otherwise RSSItemBannerId is read by reflection and unboxed as
        /// int.
        /// </summary>
        public RSSItemBanner ItemByIndex(int ArgnIndex)
        {
            object[] parms = { ArgnIndex };			
            object obj = InvokeMethod("ItemByIndex",parms);

            if (obj == null)
                return null;

            RSSItemBanner newObj = new RSSItemBanner();
            newObj.ObjectId = (int)obj.GetType().InvokeMember("RSSItemBannerId",System.Reflection.BindingFlags.GetProperty,null,obj,null);
            return newObj;
        }

        /// <summary>
        /// Sends the banner's COM object; a null ArgpItemBanner throws first.
        /// </summary>
        public void Remove(RSSItemBanner ArgpItemBanner)
        {
            object[] parms = { ArgpItemBanner.Object };			
            InvokeMethod("Remove",parms);
        }
#endregion
    }
}
