/*
 * Wraps a COM channel collection, forwarding each method by name through InvokeMethod. Returned
 * COM channels become RSSChannel wrappers that hold only the channel's RSSChannelId. Index lookups
 * return null for a missing element, while GetItem returns an unbound wrapper instead. Register,
 * Unregister, Remove and MakeCopy pass the Object of the wrapper they are given, while Add passes
 * its argument untouched.
 */
using System;

using JaltaVex;
namespace TVTonicMCE
{
    public class RSSChannelCollection
        : ManagedCollection<CRSSChannelCollection,CRSSChannel,RSSChannel>
    {
        public RSSChannelCollection(CRSSChannelCollection col)
            : base(col)
        {
        }

        public RSSChannelCollection()
        {
        }

        public RSSChannelCollection(int nOwnerId, string sPropName)
            : base(nOwnerId, sPropName)
        {
        }

		/// <summary>
		/// A null element leaves the returned wrapper without an assigned id. Otherwise ObjectId
		/// takes the element's RSSChannelId.
		/// </summary>
		public RSSChannel GetItem(object oIndex)
		{
			RSSChannel retObject = new RSSChannel();
			CRSSChannel channel = (CRSSChannel)((IRSSChannelCollection)Object)[oIndex];		
			if (channel != null)
			{
				retObject.ObjectId = channel.RSSChannelId;
			}
			return retObject;
		}
#region Methods
        /// <summary>
        /// ArgpObject goes to COM as is. An RSSChannel wrapper passed here is not unwrapped, unlike
        /// in Remove.
        /// </summary>
        public void Add(object ArgpObject)
        {
            object[] parms = { ArgpObject };			
            InvokeMethod("Add",parms);
        }

        /// <summary>
        /// The sort key is a property name sent as text, with no check on the managed side.
        /// </summary>
        public void Sort(string ArgbsPropertyName)
        {
            object[] parms = { ArgbsPropertyName };			
            InvokeMethod("Sort",parms);
        }

        public void Register(CacheMgr ArgpCacheMgr)
        {
            object[] parms = { ArgpCacheMgr.Object };			
            InvokeMethod("Register",parms);
        }

        public void Unregister(CacheMgr ArgpCacheMgr)
        {
            object[] parms = { ArgpCacheMgr.Object };			
            InvokeMethod("Unregister",parms);
        }

        public void SoftDelete()
        {			
            InvokeMethod("SoftDelete");
        }

        /// <summary>
        /// A null reply gives null. Otherwise RSSChannelId is read by reflection and unboxed as int
        /// into a fresh wrapper.
        /// </summary>
        public RSSChannel ChannelByIndex(int ArgnIndex)
        {
            object[] parms = { ArgnIndex };			
            object obj = InvokeMethod("ChannelByIndex",parms);

            if (obj == null)
                return null;

            RSSChannel newObj = new RSSChannel();
            newObj.ObjectId = (int)obj.GetType().InvokeMember("RSSChannelId",System.Reflection.BindingFlags.GetProperty,null,obj,null);
            return newObj;
        }

        /// <summary>
        /// The reply is cast to the COM collection type without a null check and wrapped in a new
        /// RSSChannelCollection. A reply of any other type throws InvalidCastException.
        /// </summary>
        public RSSChannelCollection ChannelsByCategoryWith(string ArgbsCategoryName,string ArgvCategoryValue)
        {
            object[] parms = { ArgbsCategoryName, ArgvCategoryValue };			
            object obj = InvokeMethod("ChannelsByCategoryWith",parms);
		
            return new RSSChannelCollection((CRSSChannelCollection)obj);
        }

        public void RemoveByTitle(string ArgbsTitle)
        {
            object[] parms = { ArgbsTitle };			
            InvokeMethod("RemoveByTitle",parms);
        }

        public void Remove(RSSChannel ArgpChannel)
        {
            object[] parms = { ArgpChannel.Object };			
            InvokeMethod("Remove",parms);
        }

        /// <summary>
        /// ArgpCopy's COM object is the single argument, so the copy is made between COM
        /// collections.
        /// </summary>
        public void MakeCopy(RSSChannelCollection ArgpCopy)
        {
            object[] parms = { ArgpCopy.Object };			
            InvokeMethod("MakeCopy",parms);
        }

        public RSSChannel ItemByIndex(int ArgnIndex)
        {
            object[] parms = { ArgnIndex };			
            object obj = InvokeMethod("ItemByIndex",parms);

            if (obj == null)
                return null;

            RSSChannel newObj = new RSSChannel();
            newObj.ObjectId = (int)obj.GetType().InvokeMember("RSSChannelId",System.Reflection.BindingFlags.GetProperty,null,obj,null);
            return newObj;
        }
#endregion
    }
}
