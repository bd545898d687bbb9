/*
 * Typed view of a COM feed object held through ManagedObject<CRSSFeed>, where each property is
 * read or written by name. Getters return a fallback (an empty string, 0, false, DateTime.MinValue
 * or a default enum member) both when no COM object is held and when the read throws, so a missing
 * feed and a failed read look the same. Setters write straight through and then fire a change
 * notification. The methods forward to InvokeMethod with their arguments boxed in an array. Child
 * objects and collections come back as new wrappers addressed by id.
 */
using System;
using WXObjectStore;
using JaltaVex;
using WXCacheMgr;
using Microsoft.MediaCenter.UI;

namespace TVTonicMCE
{
	public class _RSSFeed : ManagedObject<JaltaVex.CRSSFeed>
	{
		public _RSSFeed() : base(0) { }
		
		public _RSSFeed(int nObjectId) : base(nObjectId) { }

		public _RSSFeed(string sObjectName) : base(sObjectName) { }

    
		public string Version
		{
			get 
			{ 
				try 
				{
					if (Object == null) return "";
					// GetPropStringValue reads the property by name; any exception it throws is
					// swallowed just below.
					return GetPropStringValue("Version");
				} 
				catch(System.Exception) { }
				return "";
			}
			set 
			{ 
				// Setters have no null check or catch of their own, so the change event fires only
				// after the write returns.
				SetPropStringValue("Version",value);
				FirePropertyChanged("Version");
			}
		}
		
		public int Checksum
		{
			get 
			{ 
				try 
				{
					// 0 is also the no-object value, so a real checksum of 0 can't be told apart
					// from a missing feed.
					if (Object == null) return 0;
					return GetPropIntValue("Checksum");
				} 
				catch(System.Exception) { }
				return 0;
			}
			set 
			{ 
				SetPropIntValue("Checksum",value);
				FirePropertyChanged("Checksum");
			}
		}
		
		/// <summary>
		/// Read-only count taken from the COM object rather than from Channels.
		/// </summary>
		public int ChannelCount
		{
			get 
			{ 
				try 
				{
					if (Object == null) return 0;
					return GetPropIntValue("ChannelCount");
				} 
				catch(System.Exception) { }
				return 0;
			}
		}
		
		public RSSChannelCollection Channels
		{
			get
			{
				// Each read builds a new RSSChannelCollection bound to this ObjectId and the
				// property name; the COM collection fetched here is not handed to it.
				CRSSChannelCollection comChannels = (CRSSChannelCollection)GetProperty("Channels", null);

				return new RSSChannelCollection( ObjectId, "Channels");
			}
		}
		
		public CustomPropertyCollection CustomProperties
		{
			get
			{
				// Same pattern as Channels: a new wrapper on every read.
				CCustomPropertyCollection comProperties = (CCustomPropertyCollection)GetProperty("CustomProperties", null);

				return new CustomPropertyCollection( ObjectId, "CustomProperties");
			}
		}
		
		public string DefaultPath
		{
			get 
			{ 
				try 
				{
					if (Object == null) return "";
					return GetPropStringValue("DefaultPath");
				} 
				catch(System.Exception) { }
				return "";
			}
			set 
			{ 
				SetPropStringValue("DefaultPath",value);
				FirePropertyChanged("DefaultPath");
			}
		}
		
		public int RSSFeedId
		{
			get 
			{ 
				try 
				{
					if (Object == null) return 0;
					return GetPropIntValue("RSSFeedId");
				} 
				catch(System.Exception) { }
				return 0;
			}
			set 
			{ 
				SetPropIntValue("RSSFeedId",value);
				FirePropertyChanged("RSSFeedId");
			}
		}
                
		public CacheObject CacheObject
		{
			get
			{
				// A fresh CacheObject on every read; its ObjectId is set only when the COM side
				// returns a cache object, otherwise the wrapper keeps its default id.
				CacheObject cacheObject = new CacheObject();
				JaltaVex.ICacheObject comCacheObject =
					(JaltaVex.ICacheObject)GetProperty("CacheObject", null);
				
				if (comCacheObject != null) cacheObject.ObjectId = comCacheObject.CacheObjectId;

				return cacheObject;
			}
		}
		
		/// <summary>
		/// Missing object or failed read both report refreshUnknown.
		/// </summary>
		public JaltaVex.RefreshType RefreshType
		{
			get 
			{ 
				try 
				{
					if (Object == null) return JaltaVex.RefreshType.refreshUnknown;
					return (JaltaVex.RefreshType)GetProperty("RefreshType", null);
				} 
				catch(System.Exception) { }
				return JaltaVex.RefreshType.refreshUnknown;
			}
			set 
			{ 
				// Enum and bool values go through SetProperty in a one-element array, while
				// strings and ints use the typed SetProp helpers.
				SetProperty("RefreshType", new Object[] { value });
				FirePropertyChanged("RefreshType");
			}
		}
		
		/// <summary>
		/// Read-only: no setter is exposed for the URL.
		/// </summary>
		public string URL
		{
			get 
			{ 
				try 
				{
					if (Object == null) return "";
					return GetPropStringValue("URL");
				} 
				catch(System.Exception) { }
				return "";
			}
		}
		
		/// <summary>
		/// The polling rate is exposed as a string, not a number, and defaults to empty.
		/// </summary>
		public string PollingRate
		{
			get 
			{ 
				try 
				{
					if (Object == null) return "";
					return GetPropStringValue("PollingRate");
				} 
				catch(System.Exception) { }
				return "";
			}
			set 
			{ 
				SetPropStringValue("PollingRate",value);
				FirePropertyChanged("PollingRate");
			}
		}
		
		public DateTime LastRefresh
		{
			get 
			{ 
				try 
				{
					// DateTime.MinValue stands for no date, whether the feed is absent or the read
					// failed.
					if (Object == null) return DateTime.MinValue;
					return GetPropDateTimeValue("LastRefresh");
				} 
				catch(System.Exception) { }
				return DateTime.MinValue;
			}
		}
		
		public string ExpandedLocalPathName
		{
			get 
			{ 
				try 
				{
					if (Object == null) return "";
					return GetPropStringValue("ExpandedLocalPathName");
				} 
				catch(System.Exception) { }
				return "";
			}
		}
		
		public string LocalPathName
		{
			get 
			{ 
				try 
				{
					if (Object == null) return "";
					return GetPropStringValue("LocalPathName");
				} 
				catch(System.Exception) { }
				return "";
			}
		}
		
		public double DiskSpaceUsed
		{
			get 
			{ 
				try 
				{
					// 0 here can mean either no disk use or an unreadable value.
					if (Object == null) return 0;
					return GetPropDoubleValue("DiskSpaceUsed");
				} 
				catch(System.Exception) { }
				return 0;
			}
		}
		
		public string Type
		{
			get 
			{ 
				try 
				{
					if (Object == null) return "";
					return GetPropStringValue("Type");
				} 
				catch(System.Exception) { }
				return "";
			}
		}
		
		/// <summary>
		/// Defaults to statusAvailable on failure, so an unreadable feed looks available.
		/// </summary>
		public JaltaVex.ObjectStatus Status
		{
			get 
			{ 
				try 
				{
					if (Object == null) return JaltaVex.ObjectStatus.statusAvailable;
					return (JaltaVex.ObjectStatus)GetProperty("Status", null);
				} 
				catch(System.Exception) { }
				return JaltaVex.ObjectStatus.statusAvailable;
			}
		}
		
		public DateTime PubDate
		{
			get 
			{ 
				try 
				{
					if (Object == null) return DateTime.MinValue;
					return GetPropDateTimeValue("PubDate");
				} 
				catch(System.Exception) { }
				return DateTime.MinValue;
			}
		}
		
		public string Info
		{
			get 
			{ 
				try 
				{
					if (Object == null) return "";
					return GetPropStringValue("Info");
				} 
				catch(System.Exception) { }
				return "";
			}
			set 
			{ 
				SetPropStringValue("Info",value);
				FirePropertyChanged("Info");
			}
		}
		
		public bool IsPreview
		{
			get 
			{ 
				try 
				{
					if (Object == null) return false;
					// The unboxing cast throws if the property is not a bool, and the catch turns
					// that into false.
					return (bool)GetProperty("IsPreview", null);
				} 
				catch(System.Exception) { }
				return false;
			}
			set 
			{ 
				SetProperty("IsPreview", new Object[] { value });
				FirePropertyChanged("IsPreview");
			}
		}
		
		public bool IsTVTonic
		{
			get 
			{ 
				try 
				{
					if (Object == null) return false;
					return (bool)GetProperty("IsTVTonic", null);
				} 
				catch(System.Exception) { }
				return false;
			}
		}
		
		public JaltaVex.FeedState State
		{
			get 
			{ 
				try 
				{
					// RSSFeed replaces this getter with one whose failed-read fallback differs.
					if (Object == null) return JaltaVex.FeedState.FromNone;
					return (JaltaVex.FeedState)GetProperty("State", null);
				} 
				catch(System.Exception) { }
				return JaltaVex.FeedState.FromNone;
			}
			set 
			{ 
				SetProperty("State", new Object[] { value });
				FirePropertyChanged("State");
			}
		}
		
		public bool OnChannelMenu
		{
			get 
			{ 
				try 
				{
					if (Object == null) return false;
					return (bool)GetProperty("OnChannelMenu", null);
				} 
				catch(System.Exception) { }
				return false;
			}
			set 
			{ 
				SetProperty("OnChannelMenu", new Object[] { value });
				FirePropertyChanged("OnChannelMenu");
			}
		}
		
		public string ServiceUUID
		{
			get 
			{ 
				try 
				{
					if (Object == null) return "";
					return GetPropStringValue("ServiceUUID");
				} 
				catch(System.Exception) { }
				return "";
			}
			set 
			{ 
				SetPropStringValue("ServiceUUID",value);
				FirePropertyChanged("ServiceUUID");
			}
		}
		
		public string ObjectType
		{
			get 
			{ 
				try 
				{
					if (Object == null) return "";
					return GetPropStringValue("ObjectType");
				} 
				catch(System.Exception) { }
				return "";
			}
		}
		
		public RSSChannel Channel
		{
			get
			{
				// Like CacheObject, a new wrapper on every read; its ObjectId comes from the COM
				// channel's RSSChannelId when there is one.
				RSSChannel channel = new RSSChannel();
	      CRSSChannel comChannel =
				 (CRSSChannel)GetProperty("Channel", null);

				if (comChannel != null) channel.ObjectId = comChannel.RSSChannelId;

				return channel;
			}
		}
						
		public string AdService
		{
			get 
			{ 
				try 
				{
					if (Object == null) return "";
					return GetPropStringValue("AdService");
				} 
				catch(System.Exception) { }
				return "";
			}
			set 
			{ 
				SetPropStringValue("AdService",value);
				FirePropertyChanged("AdService");
			}
		}
		
		public DateTime DateSubscribed
		{
			get 
			{ 
				try 
				{
					// Same MinValue fallback as LastRefresh and PubDate.
					if (Object == null) return DateTime.MinValue;
					return GetPropDateTimeValue("DateSubscribed");
				} 
				catch(System.Exception) { }
				return DateTime.MinValue;
			}
		}

		public string TalriTorCategory
		{
			get
			{
				try
				{
					if (Object == null) return "";

					return GetPropStringValue("TalriTorCategory");
				}
				catch (System.Exception) { }
				return "";
			}
			set
			{
				SetPropStringValue("TalriTorCategory",value);
				FirePropertyChanged("TalriTorCategory");
			}
		}
		
		////////////////// METHODS ////////////////////
		public void Parse()
		{
			// Methods forward by name; a null argument array passes no arguments to the COM
			// method.
			InvokeMethod("Parse", null);
		}
		
		public void Register(CacheMgr ArgpCacheMgr)
		{
			// The COM object inside the CacheMgr wrapper is passed, not the wrapper; a null
			// ArgpCacheMgr throws here.
			Object[] arguments = new Object[] { ArgpCacheMgr.Object };

			InvokeMethod("Register", arguments);
		}
		
		public void Unregister(CacheMgr ArgpCacheMgr)
		{
			Object[] arguments = new Object[] { ArgpCacheMgr.Object };

			InvokeMethod("Unregister", arguments);
		}
		
		public void Refresh(bool ArgvbOnDemand)
		{
			// The flag is boxed as the single element of the argument array.
			Object[] arguments = new Object[] { ArgvbOnDemand };

			InvokeMethod("Refresh", arguments);
		}
		
		public void SoftDelete()
		{
			InvokeMethod("SoftDelete", null);
		}
		
		public void HardDelete()
		{
			InvokeMethod("HardDelete", null);
		}
		
		public void Save(bool ArgbForceUpdate)
		{
			Object[] arguments = new Object[] { ArgbForceUpdate };

			InvokeMethod("Save", arguments);
		}
		
		public void MakePerm()
		{
			InvokeMethod("MakePerm", null);
		}
		
		public void AcquireLicense()
		{
			InvokeMethod("AcquireLicense", null);
		}
		
		public void BackOfficeSubscribe()
		{
			InvokeMethod("BackOfficeSubscribe", null);
		}
		
		public void BackOfficeUnsubscribe()
		{
			InvokeMethod("BackOfficeUnsubscribe", null);
		}
		
		public void Subscribe()
		{
			InvokeMethod("Subscribe", null);
		}
		
		public void Unsubscribe()
		{
			InvokeMethod("Unsubscribe", null);
		}
		
		/// <summary>
		/// Unlike the getters, a failed call (which gives null) or a non-bool result makes the cast
		/// throw to the caller.
		/// </summary>
		public bool IsSame(string ArgbsUrl)
		{
			Object[] arguments = new Object[] { ArgbsUrl };

			return (bool)InvokeMethod("IsSame", arguments);
		}
	}
}
