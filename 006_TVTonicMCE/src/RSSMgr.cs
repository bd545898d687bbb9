/*
 * Drives the JaltaVex RSS manager object by name through the ManagedObject base. Getters read with
 * GetProp* calls, setters write and then call FirePropertyChanged, and operations pack their
 * arguments into object arrays for InvokeMethod. Wrapper-typed arguments are unwrapped to their
 * Object before the call, while the cache and property-change callbacks forward plain objects
 * unchanged. Returned feeds, channels and enclosures are rebuilt as new wrappers carrying only
 * their id. Playback records are addressed by an Int32: OpenPlaybackRecord returns one, and
 * UpdatePlaybackRecord and ClosePlaybackRecord take one as their record handle.
 */
using System;
using System.Reflection;


namespace TVTonicMCE
{
    public class RSSMgr : ManagedObject<JaltaVex.CRSSMgr>
    {
        /// <summary>
        /// The parameterless constructor takes the same path as an explicit id of 0.
        /// </summary>
        public RSSMgr()
            : base(0)
        {
        }
        public RSSMgr(int nObjectId)
            : base(nObjectId)
        {
        }
        public RSSMgr(string sObjectName)
            : base(sObjectName)
        {
        }
		#region Properties
		public System.String DefaultFeedFolder
		{
			get
			{
                try
                {
                    // A null Object and any exception from the read both come back as an empty
                    // string, so callers can't tell an unset folder from a failed read.
                    if (Object == null)
                        return "";

                    return this.GetPropStringValue("DefaultFeedFolder");
                }
                catch (Exception)
                {
                    return "";
                }
			}
			set
			{
				// FirePropertyChanged runs only after SetPropStringValue returns; if the write
				// throws, no change is announced.
				this.SetPropStringValue("DefaultFeedFolder", value);
                this.FirePropertyChanged("DefaultFeedFolder");
			}
		}
		public RSSFeedCollection Feeds
		{
			get
			{
				JaltaVex.CRSSFeedCollection col;
				col=(JaltaVex.CRSSFeedCollection)this.GetProperty("Feeds", null);

				// The returned collection is bound to this manager through its ObjectId and the
				// property name "Feeds", using the owner-and-property constructor.
				return new RSSFeedCollection(this.ObjectId, "Feeds");
			}
		}
		public RSSFeed Feed
		{
			get
			{
				RSSFeed ret=new RSSFeed();
				JaltaVex.CRSSFeed item;
				item = (JaltaVex.CRSSFeed)this.GetProperty("Feed", null);

				// Feed does not return null: with no current feed, the wrapper keeps the ObjectId
				// its parameterless constructor gives.
				if (item != null)
					ret.ObjectId = item.RSSFeedId;

				return ret;
			}
		}
		public RSSChannel Channel
		{
			get
			{
				RSSChannel ret=new RSSChannel();
				JaltaVex.CRSSChannel item;
				item = (JaltaVex.CRSSChannel)this.GetProperty("Channel", null);

				// Same rule as Feed: a null channel leaves the new RSSChannel without an assigned
				// id.
				if (item != null)
					ret.ObjectId = item.RSSChannelId;

				return ret;
			}
		}

		public RSSChannelCollection Channels (Int32 ArglFilter, Int32 ArgnItemFilter, string ArgbsSortProperty, Int32 ArglSortDirection)
		{
			// The array order must match the property's parameter order: filter, item filter, sort
			// property, then sort direction. GetProperty receives the array together with the
			// name.
			object [] _params1=
			new object [] { ArglFilter,ArgnItemFilter,ArgbsSortProperty,ArglSortDirection};

			JaltaVex.CRSSChannelCollection pVal;
			pVal=(JaltaVex.CRSSChannelCollection)this.GetProperty("Channels", _params1);

			// Unlike Feeds, this wraps the fetched collection itself rather than binding by owner
			// id and property name.
			return new RSSChannelCollection(pVal);
		}
		
		public RSSChannelCollection ChannelItems (Int32 ArglFilter, string ArgbsSortProperty, Int32 ArglSortDirection)
		{
			// The same call shape as Channels without the item filter, so three values in this
			// order.
			object [] _params1=
			new object [] { ArglFilter,ArgbsSortProperty,ArglSortDirection};

			JaltaVex.CRSSChannelCollection pVal;
			pVal=(JaltaVex.CRSSChannelCollection)this.GetProperty("ChannelItems", _params1);

			return new RSSChannelCollection(pVal);
		}
		public RSSEnclosure Enclosure
		{
			get
			{
				RSSEnclosure ret=new RSSEnclosure();
				JaltaVex.CRSSEnclosure item;
				item = (JaltaVex.CRSSEnclosure)this.GetProperty("Enclosure", null);

				// Same rule as Feed: a null enclosure still yields a wrapper, with no id assigned.
				if (item != null)
					ret.ObjectId = item.RSSEnclosureId;

				return ret;
			}
		}
		public System.Int32 RSSMgrId
		{
			get
			{
                try
                {
                    if (Object == null)
                        return 0;

                    return this.GetPropIntValue("RSSMgrId");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				this.SetPropIntValue("RSSMgrId", value);
                this.FirePropertyChanged("RSSMgrId");
			}

		}
		public CustomPropertyCollection CustomProperties
		{
			get
			{
				JaltaVex.CCustomPropertyCollection col;
				col=(JaltaVex.CCustomPropertyCollection)this.GetProperty("CustomProperties", null);

				// Bound by owner id and property name, like Feeds.
				return new CustomPropertyCollection(this.ObjectId, "CustomProperties");
			}
		}

		public TrackingRecordCollection TrackingRecords
		{
			get
			{
				JaltaVex.CTrackingRecordCollection col;
				col=(JaltaVex.CTrackingRecordCollection)this.GetProperty("TrackingRecords", null);

				// Bound by owner id and property name, like Feeds and CustomProperties.
				return new TrackingRecordCollection(this.ObjectId, "TrackingRecords");
			}
		}
		public System.String ObjectType
		{
			get
			{
                try
                {
                    if (Object == null)
                        return "";

                    return this.GetPropStringValue("ObjectType");
                }
                catch (Exception)
                {
                    return "";
                }
			}
		}
		public System.String ScreenNameId
		{
			get
			{
                try
                {
                    if (Object == null)
                        return "";

                    return this.GetPropStringValue("ScreenNameId");
                }
                catch (Exception)
                {
                    return "";
                }
			}
			set
			{
				this.SetPropStringValue("ScreenNameId", value);
                this.FirePropertyChanged("ScreenNameId");
			}
		}
		public System.String ScreenName
		{
			get
			{
                try
                {
                    if (Object == null)
                        return "";

                    return this.GetPropStringValue("ScreenName");
                }
                catch (Exception)
                {
                    return "";
                }
			}
			set
			{
				this.SetPropStringValue("ScreenName", value);
                this.FirePropertyChanged("ScreenName");
			}
		}
		public System.DateTime LastOpenPlaybackRecordCall
		{
			get
			{
                try
                {
                    // DateTime.MinValue comes back both for a missing object and for a failed
                    // read.
                    if (Object == null)
                        return DateTime.MinValue;

                    return this.GetPropDateTimeValue("LastOpenPlaybackRecordCall");
                }
                catch (Exception)
                {
                    return DateTime.MinValue;
                }
			}
			set
			{
				this.SetPropDateTimeValue("LastOpenPlaybackRecordCall", value);
                this.FirePropertyChanged("LastOpenPlaybackRecordCall");
			}
		}
		public System.Int32 CurrentMediaCenterApp
		{
			get
			{
                try
                {
                    if (Object == null)
                        return 0;

                    return this.GetPropIntValue("CurrentMediaCenterApp");
                }
                catch (Exception)
                {
                    return 0;
                }
			}
			set
			{
				this.SetPropIntValue("CurrentMediaCenterApp", value);
                this.FirePropertyChanged("CurrentMediaCenterApp");
			}
		}
		#endregion
		#region PropertySet
		#region Write Only
		#endregion
		#endregion
		#region Methods
		#region Void Methods
		public void SaveFeed (TVTonicMCE.RSSFeed ArgppVal)
		{
			// The wrapper argument is passed as its Object; a null wrapper throws
			// NullReferenceException before InvokeMethod.
			object [] _params=
			new object [] { ArgppVal.Object};

			InvokeMethod ("SaveFeed", _params);

		}
		public void HardDeleteFeed (TVTonicMCE.RSSFeed ArgppVal)
		{
			object [] _params=
			new object [] { ArgppVal.Object};

			InvokeMethod ("HardDeleteFeed", _params);

		}
		public void Save (System.Boolean ArgbForceUpdate)
		{
			object [] _params=
			new object [] { ArgbForceUpdate};

			InvokeMethod ("Save", _params);

		}
		public void RefreshFeed (TVTonicMCE.RSSFeed ArgpVal, System.Boolean ArgvbOnDemand)
		{
			object [] _params=
			new object [] { ArgpVal.Object,ArgvbOnDemand};

			InvokeMethod ("RefreshFeed", _params);

		}
		public void AddItemNotify (TVTonicMCE.RSSChannel ArgpChannel, TVTonicMCE.RSSItem ArgpItem)
		{
			// Both wrappers are unwrapped in this order, channel then item; either one being null
			// throws before the call.
			object [] _params=
			new object [] { ArgpChannel.Object,ArgpItem.Object};

			InvokeMethod ("AddItemNotify", _params);

		}
		public void RemoveItemNotify (TVTonicMCE.RSSChannel ArgpChannel, TVTonicMCE.RSSItem ArgpItem)
		{
			object [] _params=
			new object [] { ArgpChannel.Object,ArgpItem.Object};

			InvokeMethod ("RemoveItemNotify", _params);

		}
		public void RegisterMediaCenterAddIn (System.String ArgbsApplicationId, System.Int32 ArgnProcessId)
		{
			object [] _params=
			new object [] { ArgbsApplicationId,ArgnProcessId};

			InvokeMethod ("RegisterMediaCenterAddIn", _params);

		}
		public void PlayItem (System.Int32 ArgnItemId)
		{
			object [] _params=
			new object [] { ArgnItemId};

			InvokeMethod ("PlayItem", _params);

		}
		public void PlayChannel (System.Int32 ArgnChannelId)
		{
			object [] _params=
			new object [] { ArgnChannelId};

			InvokeMethod ("PlayChannel", _params);

		}
		public void UnsubscribeFeed (TVTonicMCE.RSSFeed ArgpFeed)
		{
			object [] _params=
			new object [] { ArgpFeed.Object};

			InvokeMethod ("UnsubscribeFeed", _params);

		}
		
		public void UpdatePlaybackRecord (System.Int32 ArgrecordHandle, System.Int32 ArgupdateType)
		{
			object [] _params=
			new object [] { ArgrecordHandle,ArgupdateType};

			// Both values go through as boxed Int32, the handle first and then the update type.
			InvokeMethod ("UpdatePlaybackRecord", _params);

		}
		public void ClosePlaybackRecord (System.Int32 ArgrecordHandle)
		{
			object [] _params=
			new object [] { ArgrecordHandle};

			InvokeMethod ("ClosePlaybackRecord", _params);

		}
		
		public void FlushTrackingQueues ()
		{

			// No arguments: null is passed in place of an array.
			InvokeMethod ("FlushTrackingQueues", null);

		}
		public void OnCacheObjectUpdateStarted (object ArgpCacheObject)
		{
			// The cache callbacks take object and forward it unchanged, so whatever the caller
			// passes reaches InvokeMethod as is, wrapper or not.
			object [] _params=
			new object [] { ArgpCacheObject};

			InvokeMethod ("OnCacheObjectUpdateStarted", _params);

		}
		public void OnCacheObjectUpdated (object ArgpCacheObject)
		{
			object [] _params=
			new object [] { ArgpCacheObject};

			InvokeMethod ("OnCacheObjectUpdated", _params);

		}
		public void OnCacheObjectUpdateCancelled (object ArgpCacheObject)
		{
			object [] _params=
			new object [] { ArgpCacheObject};

			InvokeMethod ("OnCacheObjectUpdateCancelled", _params);

		}
		public void OnCacheObjectPropUpdated (object ArgpCacheObject, System.String ArgbsProperty)
		{
			object [] _params=
			new object [] { ArgpCacheObject,ArgbsProperty};

			InvokeMethod ("OnCacheObjectPropUpdated", _params);

		}
		public void OnCacheMgrExited ()
		{

			InvokeMethod ("OnCacheMgrExited", null);

		}
		public void OnCacheGroupAdded (object ArgpGroup)
		{
			object [] _params=
			new object [] { ArgpGroup};

			InvokeMethod ("OnCacheGroupAdded", _params);

		}
		public void OnCacheGroupRemoved (object ArgpGroup)
		{
			object [] _params=
			new object [] { ArgpGroup};

			InvokeMethod ("OnCacheGroupRemoved", _params);

		}
		public void OnPropertyChanged (object Argsender, System.String ArgpropertyName, object Argfrom, object Argto)
		{
			// The four values go in sender, name, from, to order exactly as given.
			object [] _params=
			new object [] { Argsender,ArgpropertyName,Argfrom,Argto};

			InvokeMethod ("OnPropertyChanged", _params);

		}
		#endregion

		#region Function Methods
		public TVTonicMCE.RSSFeed CreateFeed (System.String ArgbsUrl, System.String ArgbsDefaultPath, System.Boolean ArgvbKeepFeed)
		{
			TVTonicMCE.RSSFeed _ret=null;
			object [] _params=
			new object [] { ArgbsUrl,ArgbsDefaultPath,ArgvbKeepFeed};

			// A null result returns null. Otherwise the new RSSFeed holds only the RSSFeedId read
			// by reflection, and that property must come back as a boxed Int32 for the cast.
			object retVal = InvokeMethod ("CreateFeed", _params);
			if(retVal==null)
				return null ;

			_ret = new TVTonicMCE.RSSFeed();
			_ret.ObjectId = (int)retVal.GetType().InvokeMember("RSSFeedId", BindingFlags.GetProperty, null, retVal, null);

			return  _ret;
		}
		public TVTonicMCE.RSSFeed SubscribeFeed (System.String ArgbsChannelTitle, System.String ArgbsUrl, System.String ArgbsServiceUUID, System.Boolean ArgvbIsPreview, System.Boolean ArgvbOnChannelMenu, System.Boolean ArgvbDownloadsDisableable, System.String ArgbsAdService, System.String ArgbsChannelImage, System.String ArgbsChannelFormat, System.String ArgbsProgram, System.String ArgbsTalriTorCategory)
		{
			TVTonicMCE.RSSFeed _ret=null;
			// The eleven values are packed in parameter order, and InvokeMethod receives them by
			// position, so reordering this array changes what each slot carries.
			object [] _params=
			new object [] { ArgbsChannelTitle,ArgbsUrl,ArgbsServiceUUID,ArgvbIsPreview,ArgvbOnChannelMenu,ArgvbDownloadsDisableable,ArgbsAdService,ArgbsChannelImage,ArgbsChannelFormat,ArgbsProgram,ArgbsTalriTorCategory};

			object retVal = InvokeMethod ("SubscribeFeed", _params);
			if(retVal==null)return null ;
			_ret = new TVTonicMCE.RSSFeed();
			_ret.ObjectId = (int)retVal.GetType().InvokeMember("RSSFeedId", BindingFlags.GetProperty, null, retVal, null);

			return  _ret;
		}
		public System.Int32 OpenPlaybackRecord (System.Int32 ArgTrackedObjectTypeId, System.Int32 ArgViewType, System.String ArgTrackedObjectUuid, System.String ArgPlayingChannelUuid, System.String ArgUserAgent, System.Int32 ArgUpdateInterval, System.Int32 ArgUpdateTimeout)
		{
			object [] _params=
			new object [] { ArgTrackedObjectTypeId,ArgViewType,ArgTrackedObjectUuid,ArgPlayingChannelUuid,ArgUserAgent,ArgUpdateInterval,ArgUpdateTimeout};

			object resulttemp = InvokeMethod ("OpenPlaybackRecord", _params);

			// Unboxing the result needs a boxed Int32; a null result throws NullReferenceException
			// here.
			return (Int32)resulttemp;
		}
		public System.Int32 ClassifyVideo (System.String ArgbsMime)
		{
			object [] _params=
			new object [] { ArgbsMime};

			object resulttemp = InvokeMethod ("ClassifyVideo", _params);

			// The same unboxing rule as OpenPlaybackRecord applies.
			return (Int32)resulttemp;
		}
		public System.String ClassifyVideoEx (System.String ArgbsMime)
		{
			object [] _params=
			new object [] { ArgbsMime};

			object resulttemp = InvokeMethod ("ClassifyVideoEx", _params);

			// The reference cast lets a null result through as null, unlike the Int32 unboxing in
			// ClassifyVideo.
			return (String)resulttemp;
		}
		
		#endregion

		#endregion
    }
}
