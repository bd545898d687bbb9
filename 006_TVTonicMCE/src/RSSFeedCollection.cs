/*
 * Exposes a JaltaVex RSS feed collection as managed RSSFeed wrappers through the ManagedCollection
 * base. Void operations pack their arguments into an object array for InvokeMethod. Lookups turn
 * each returned feed into a new RSSFeed that carries only the feed's RSSFeedId, read by
 * reflection. Lookups return null when nothing comes back, except GetItem, which returns a wrapper
 * either way.
 */
using System;
using System.Reflection;

namespace TVTonicMCE
{
    public class RSSFeedCollection:ManagedCollection<JaltaVex.CRSSFeedCollection,JaltaVex.CRSSFeed,RSSFeed>
    {
		public RSSFeedCollection(JaltaVex.CRSSFeedCollection col) : base(col)
		{
		}
		public RSSFeedCollection() : base()
        {
        }
		public RSSFeedCollection(int nOwnerId, string sPropName):base(nOwnerId,sPropName)
        {
        }

		#region Properties
		public System.Int32 Count
		{
			get
			{
                try
                {
                    // A missing underlying collection and any failed read both give 0, so a zero
                    // Count does not prove the collection is empty.
                    if (Object == null)
                        return 0;

                    return this.GetPropIntValue("Count");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
		}
		#endregion
		#region PropertySet
		#region Write Only
		#endregion
		#endregion
		#region Methods
		public RSSFeed GetItem (object oIndex)
		{
			RSSFeed ret=new RSSFeed();
			JaltaVex.CRSSFeed item;
			// The underlying collection is indexed directly, and this cast sits outside any catch,
			// so a failure here reaches the caller.
			item = (JaltaVex.CRSSFeed)((JaltaVex.IRSSFeedCollection)Object)[oIndex];

			// With no item, the wrapper is still returned, keeping whatever ObjectId the
			// parameterless RSSFeed constructor gives it.
			if (item != null)
				ret.ObjectId = item.RSSFeedId;

			return ret;
		}
		#region Void Methods
		public void Add (TVTonicMCE.RSSFeed ArgpObject)
		{
			// The wrapped underlying object is passed, not the RSSFeed itself; a null ArgpObject
			// throws NullReferenceException before InvokeMethod runs.
			object [] _params=
			new object [] { ArgpObject.Object};

			InvokeMethod ("Add", _params);

		}
		public void Remove (TVTonicMCE.RSSFeed ArgpObject)
		{
			object [] _params=
			new object [] { ArgpObject.Object};

			InvokeMethod ("Remove", _params);

		}
		public void Register (TVTonicMCE.CacheMgr ArgpCacheMgr)
		{
			object [] _params=
			new object [] { ArgpCacheMgr.Object};

			InvokeMethod ("Register", _params);

		}
		public void Unregister (TVTonicMCE.CacheMgr ArgpCacheMgr)
		{
			object [] _params=
			new object [] { ArgpCacheMgr.Object};

			InvokeMethod ("Unregister", _params);

		}
		public void SoftDelete ()
		{

			// With no arguments, null goes to InvokeMethod in place of an argument array.
			InvokeMethod ("SoftDelete", null);

		}
		public void MakeCopy (TVTonicMCE.RSSFeedCollection ArgpCopy)
		{
			object [] _params=
			new object [] { ArgpCopy.Object};

			InvokeMethod ("MakeCopy", _params);

		}
		
		#endregion

		#region Function Methods
		public TVTonicMCE.RSSFeed Find (string ArgbsUrl)
		{
			TVTonicMCE.RSSFeed _ret=null;
			object [] _params=
			new object [] { ArgbsUrl};

			object retVal = InvokeMethod ("Find", _params);
			if(retVal==null)return null ;

			_ret = new TVTonicMCE.RSSFeed();
			// The unboxing cast needs RSSFeedId to come back as a boxed Int32; the new wrapper
			// holds only this id.
			_ret.ObjectId = (int)retVal.GetType().InvokeMember("RSSFeedId", BindingFlags.GetProperty, null, retVal, null);

			return  _ret;
		}
		public TVTonicMCE.RSSFeed FeedByIndex (int ArgnIndex)
		{
			TVTonicMCE.RSSFeed _ret=null;
			object [] _params=
			new object [] { ArgnIndex};

			object retVal = InvokeMethod ("FeedByIndex", _params);

			if(retVal==null)return null ;
			_ret = new TVTonicMCE.RSSFeed();
			_ret.ObjectId = (int)retVal.GetType().InvokeMember("RSSFeedId", BindingFlags.GetProperty, null, retVal, null);


			return  _ret;
		}
		public TVTonicMCE.RSSFeedCollection FeedsBy (string ArgbsPropertyName, object ArgvPropertyVal)
		{
			object [] _params=
			new object [] { ArgbsPropertyName,ArgvPropertyVal};

			object resulttemp = InvokeMethod ("FeedsBy", _params);

			// The reference cast lets a null result through to the collection constructor rather
			// than returning null.
			return new RSSFeedCollection((JaltaVex.CRSSFeedCollection)resulttemp);
		}
		public TVTonicMCE.RSSFeed ItemByIndex (System.Int32 ArgnIndex)
		{
			TVTonicMCE.RSSFeed _ret=null;
			object [] _params=
			new object [] { ArgnIndex};

			object retVal = InvokeMethod ("ItemByIndex", _params);
			if(retVal==null)return null ;

			_ret = new TVTonicMCE.RSSFeed();
			_ret.ObjectId = (int)retVal.GetType().InvokeMember("RSSFeedId", BindingFlags.GetProperty, null, retVal, null);

			return  _ret;
		}
		
		#endregion

		#endregion
    }
}
