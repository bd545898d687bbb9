/*
 * Keeps one channel guide for the Media Center UI. It downloads an OPML guide document for its
 * UUID into the cache directory when the cached copy is missing or older than a configured
 * interval. It then turns the document's outline entries into channel objects grouped under named
 * categories. Refresh drives the flow: a guard flag lets only one refresh run at a time,
 * RefreshThread decides on and performs the download on a worker thread, and the completion step
 * runs LoadChannels and sorts the categories. Channel objects live in a static table keyed by
 * title, so every guide shares them. Property changes go through FirePropertyUpdated, which queues
 * them onto the application thread when needed.
 */
namespace TVTonicMCE
{
	using System;
	using System.Xml;
	using System.Net;
	using System.Collections;
	using System.Drawing;
	using System.IO;
	using WXCacheMgr;
	using JaltaVex;
	using WXObjectStore;
    using Microsoft.MediaCenter.UI;

	/// <summary>
	/// Exposes status, error text, categories and the active channel as notifying properties.
	/// Categories are held twice, in a name-keyed table for lookup and in a data set for binding,
	/// and this class changes both only through AddCategory.
	/// </summary>
	public class Guide : ModelItem
	{
		#region nested classes
		/// <summary>
		/// Sorts categories in alphabetical order
		/// </summary>
		class CategorySort : System.Collections.IComparer
		{
			/// <summary>
			/// returns a negative number, 0 or a positive number depending on whether x is smaller, same or bigger than y
			/// </summary>
			/// <param name="x">first category</param>
			/// <param name="y">second category</param>
			/// <returns>whether x is smaller, same or bigger than y</returns>
			public int Compare(Object x, Object y)
			{
				// Uses string.CompareTo, which is culture-sensitive. A failed cast or a null Name
				// is swallowed, and the pair counts as equal, so the sort itself never throws from
				// here.
				try
				{
					string sx = ((Category)x).Name;
					string sy = ((Category)y).Name;
					
					return(sx.CompareTo(sy));
				}
				catch (Exception)
				{
				}

				return 0;
			}
		}
		#endregion

		#region Public
		/// <summary>
		/// Status is Init after construction, Downloading while a fetch runs, Loading then Loaded
		/// during parsing, and Error when a download fails.
		/// </summary>
		public enum GuideStates {Init = 0, Loading, Downloading, Loaded, Error, Stale};
		#endregion

		#region Member Variables
		/// <summary>
		/// The currently selected (highlighted or "active") channel.
		/// </summary>
		private RSSChannel m_oActiveChannel = null;
		/// <summary>
		/// Static, so it is shared by every Guide instance and keyed by channel title. A title
		/// listed in two guides maps to one RSSChannel, and that channel's Guide stays the guide
		/// that first created it.
		/// </summary>
		private static Hashtable m_oAllChannelsHash = new Hashtable();
		private string m_sUUID = "";
		private string m_sTitle = "";
		/// <summary>
		/// Name-keyed index over m_oCategories. AddCategory updates both together, so each name
		/// appears at most once in each.
		/// </summary>
		private Hashtable m_oCategoriesHash = new Hashtable();
		private ArrayListDataSet m_oCategories = new ArrayListDataSet();
		/// <summary>
		/// Starts true, so the first refresh parses any cached guide file even when no download
		/// happens. RefreshThread updates it after each download attempt.
		/// </summary>
		private bool m_reloadRequired = true;
		/// <summary>
		/// Read and written under lock(this). Refresh sets it, and only the completion step of
		/// Refresh clears it, so a second Refresh made while one is running returns at once.
		/// </summary>
		private bool m_guideRefreshing = false;
		private GuideStates m_enumStatus;
		private string m_sError = "";
		#endregion
		
		#region Constructor
		public Guide(string sTitle, string sUUID)
		{
			m_sTitle = sTitle;
			m_sUUID = sUUID;
			Status = GuideStates.Init;
		}
		#endregion
		
		#region Properties
		
		public string UUID
		{
			get{return m_sUUID;}
			set{m_sUUID = value;}
		}
		
		/// <summary>
		/// Raises the change notification directly when already on the application thread. From any
		/// other thread it queues the call with DeferredInvoke, so Status changes made during the
		/// worker-thread download still reach the UI on its own thread.
		/// </summary>
		public void FirePropertyUpdated(string sPropName)
		{
			if(!Application.IsApplicationThread)
			{
				DeferredHandler handler = new DeferredHandler(delegate(object o)
															  {
																  FirePropertyChanged(sPropName);
																  return;
															  });
				
				Application.DeferredInvoke(handler);
			}
			else
			{
				FirePropertyChanged(sPropName);
			}
		}
		
		/// <summary>
		/// Gets the display title of of the Guide
		/// </summary>
		public string Title 
		{ 
			get
			{
				return m_sTitle;
			}
		}
		
		
		/// <summary>
		/// The getter never returns null: on first read with nothing assigned it creates and keeps
		/// an empty RSSChannel. Only the setter raises a change notification.
		/// </summary>
		public RSSChannel ActiveChannel 
		{ 
			get
			{
				if(m_oActiveChannel == null)
				{
					m_oActiveChannel = new RSSChannel();
				}
				
				return m_oActiveChannel;
			}
			
			set
			{ 
				m_oActiveChannel = value;
				FirePropertyUpdated("ActiveChannel");
			}
		}
		
		public ArrayListDataSet Categories
		{
			get
			{
				// An empty list starts a Refresh but returns the still-empty data set at once. It
				// fills later on the application thread, with a Categories notification for each
				// addition.
				if(m_oCategories.Count == 0)
				{
					TVTonicManager.Current.Log.Info(string.Format("Refresh-1 Guide {0}", Title));
					Refresh();
				}

				return m_oCategories;
			}
		} 
		
		private void AddCategory(Category oCat)
		{
			// Off the application thread the add is queued and this call returns before the
			// category exists. On the application thread it takes effect immediately.
			if(!Application.IsApplicationThread)
			{
				DeferredHandler handler = new DeferredHandler(delegate(object o)
															  {
																  this.AddCategory(oCat);
																  return;
															  });
				
				Application.DeferredInvoke(handler);
			}
			else
			{
				// A category whose name is already present is ignored, so repeated loads keep one
				// entry per name.
				if (!m_oCategoriesHash.ContainsKey(oCat.Name))
				{
					m_oCategoriesHash[oCat.Name] = oCat;
					m_oCategories.Add(oCat);
					FirePropertyUpdated("Categories");
				}
			}
		}
		
		public Category AllCategory
		{
			get
			{
				// Returns null if creating the "All" category throws, because the exception is
				// only logged.
				Category oAllCategory = null;
				
				try
				{
					lock(m_oCategoriesHash)
					{
						oAllCategory = this["All"];
						if (oAllCategory == null)
						{
							oAllCategory = (Category) TVTonicManager.Current.GetWrapper(0, typeof(Category));
							oAllCategory.Guide = this;
							oAllCategory.Name = "All";
							AddCategory(oAllCategory);
						}
						
						// An "All" category with no channels means the guide has not loaded yet,
						// so a Refresh is started. The category is returned before that refresh
						// fills it.
						if(oAllCategory.Channels.Count == 0)
						{
							TVTonicManager.Current.Log.Info(string.Format("Refresh-2 Guide {0}", Title));
							Refresh();
						}
					}
				}
				catch(Exception e)
				{
					TVTonicManager.Current.Log.Info(string.Format("Guide.AllCategory {0}\n", e.Message));
				}
				
				return oAllCategory;
			}
		}
		
		public Category this[string sName]
		{
			get
			{
				// Returns null for an unknown name rather than throwing. LoadChannels and
				// AllCategory rely on this to decide when to create a category.
				if (!m_oCategoriesHash.ContainsKey(sName))
				{
					return null;
				}
				
				return (Category)m_oCategoriesHash[sName];
			}
		}
		
		
		/// <summary>
		/// applies the hacks to bypass QuickTime and to display the 
		/// QTOControl's own error message in our MediaCenter app. 
		/// 
		/// Once suppressed, then channels need to be re-cached for
		/// QuickTime to work again.
		/// </summary>
		/// <param name="bSuppress">make it go away</param>
		public void SuppressQuickTime(bool bSuppress)
		{			
			// Passes the flag to each category in the list at the time of the call. Categories
			// added afterwards are not touched by it.
			foreach (Category category in m_oCategories)
			{
				category.SuppressQuickTime(bSuppress);
			}

		}
		#endregion
		
		#region Methods
		
		public void Refresh()
		{
			// The check and the set happen under one lock, so two callers cannot both pass the
			// guard and start parallel refreshes.
			lock(this)
			{
				if(m_guideRefreshing)
				{
					TVTonicManager.Current.Log.Debug(string.Format("Guide '{0}' is already refreshing", Title));
					return;
				}
				
				m_guideRefreshing = true;
			}
			
			//Do our thing in a background thread.
			Application.DeferredInvokeOnWorkerThread
				(
				 delegate(object oData)
				 {
					 //Make this class's Download & Load code safe.
					 RefreshThread();
				 },
				 delegate(object oData)
				 {
					 //Allow other calls to Refresh.
					 try
					 {
						 // Runs after RefreshThread finishes, on the application thread.
						 // AddCategory therefore adds categories immediately, which the lookup
						 // right after each AddCategory in LoadChannels depends on.
						 if (m_reloadRequired)
						 {
							 Status = GuideStates.Loading;
							 
							 LoadChannels();
							 
							 // If you sort it, it will be in alphabetical order.  If you
							 // don't, it will be in the order that the categories appear
							 // in the guide.  
							 m_oCategories.Sort(new CategorySort());
							 
							 // Set only when loading finishes. If LoadChannels throws, the catch
							 // below logs the error and Status stays at Loading.
							 Status = GuideStates.Loaded;
							 
							 Guide oGuide = (Guide)oData;
							 TVTonicManager.Current.Log.Info(string.Format("Guide {0} Refresh Complete\n", oGuide.Title));
						 }
					 }
					 catch(Exception e)
					 {
						 TVTonicManager.Current.Log.Error(string.Format("Guide.Refresh-2 {0}", e.Message));
					 }
					 finally
					 {
						 // Cleared whatever the outcome, so a failed load does not block every
						 // later Refresh.
						 lock(this)
						 {
							 m_guideRefreshing = false;
						 }
					 }
				 },
				 this
				 );
		}
		
		#region Properties
		/// <summary>
		/// The guide's current status
		/// </summary>
		public GuideStates Status
		{
			get{return m_enumStatus;}
			set
			{
				m_enumStatus = value;
				FirePropertyUpdated("Status");
			}
		}
		
		/// <summary>
		/// The guide's error message, if any
		/// </summary>
		public string Error
		{
			get{return m_sError;}
			set
			{
				m_sError = value;
				FirePropertyUpdated("Error");
			}
		}
		#endregion
		
		#region Xml Navigation/Reading
		
		/// <summary>
		/// Returns defaultValue when the attribute is missing or unparsable. double.Parse uses the
		/// current culture, so the same text can parse differently on different machines.
		/// </summary>
		private double GetDoubleProp(XmlNode oOutLineNode, string sPropName, double defaultValue)
		{
			try
			{
				XmlAttribute attribute = oOutLineNode.Attributes[sPropName];
				if (attribute == null)
				{
					return defaultValue;
				}
				
				return double.Parse(attribute.Value);
			}
			catch(Exception e)
			{
				TVTonicManager.Current.Log.Info(string.Format("Category.GetIntProp {0}\n",e.Message));
			}
			return defaultValue;
		}
		
		/// <summary>
		/// Missing or non-integer attributes yield 0, and parse failures are logged.
		/// </summary>
		private int GetIntProp(XmlNode oOutLineNode, string sPropName)
		{
			try
			{
				XmlAttribute attribute = oOutLineNode.Attributes[sPropName];
				if (attribute == null)
				{
					return 0;
				}
				
				return Int32.Parse(attribute.Value);
			}
			catch(Exception e)
			{
				TVTonicManager.Current.Log.Info(string.Format("Category.GetIntProp {0}\n",e.Message));
			}
			return 0;
		}
		
		/// <summary>
		/// Missing attributes yield false. The text is interpreted by RSSChannel.ConvertToBoolean,
		/// and a conversion failure is logged and yields false.
		/// </summary>
		private bool GetBooleanProp(XmlNode oOutLineNode, string sPropName)
		{
			try
			{
				XmlAttribute attribute = oOutLineNode.Attributes[sPropName];
				if (attribute == null)
				{
					return false;
				}
				
				return RSSChannel.ConvertToBoolean(attribute.Value);
			}
			catch(Exception e)
			{
				TVTonicManager.Current.Log.Info(string.Format("Category.GetBooleanProp {0}\n",e.Message));
			}
			return false;
		}
		
		
		/// <summary>
		/// Returns an empty string when the attribute is absent and "N/A" when reading it throws.
		/// </summary>
		private string GetStringProp(XmlNode oOutLineNode, string sPropName)
		{
			try
			{
				XmlAttribute attribute = oOutLineNode.Attributes[sPropName];
				if (attribute == null)
				{
					return "";
				}
				
				return attribute.Value;
			}
			catch(Exception e)
			{
				TVTonicManager.Current.Log.Info(string.Format("Category.GetStringProp {0}\n",e.Message));
			}
			return "N/A";
		}
		
		/// <summary>
		/// Reads the cached guide file at PathName. Each outline entry under the OPML body becomes,
		/// or updates, a shared RSSChannel, whose attributes are copied onto it and onto its linked
		/// feed channel, and which is then added to its listed categories plus "All".
		/// </summary>
		private void LoadChannels()
		{
			TVTonicManager.Current.Log.Debug(">>> Guide LoadChannels\n");

			// Read once per load and passed to every AddChannel call below.
			bool bSuppressQuickTime = TVTonicManager.Current.GetSuppressQuickTime();

			CRSSFeedCollection oFeeds = null;
			try
			{
				oFeeds = TVTonicManager.Current.RSSMgr.Object.Feeds;
			}
			catch (Exception e)
			{
				TVTonicManager.Current.Log.Error(string.Format("LoadChannels: {0}\n", e.Message));
				// Without the feed collection no channel can be linked, so the load stops before
				// any category is touched.
				return;
			}

			XmlDocument doc = new XmlDocument();
			// A null resolver stops the guide document from fetching external DTDs or entities.
			doc.XmlResolver = null;
			// Errors loading or parsing the file are not caught here. They propagate to the catch
			// in Refresh's completion step.
			doc.Load(PathName);
			// Get the channels node, then loop through the outline entries.
			XmlNode oGuideNode = doc.SelectSingleNode("/opml/body");
			foreach (XmlNode oChannelNode in oGuideNode.ChildNodes)
			{
				// Each entry has its own try, so a bad entry is logged and skipped while the rest
				// still load.
				try
				{
					string sTitle = GetStringProp(oChannelNode, "title");
					string sChannelFormat = GetStringProp(oChannelNode, "channelFormat");
					string sCategories = GetStringProp(oChannelNode, "category");

					// The format is upper-cased before matching, so "mov", "m4v" and "mp4" all
					// become the single format name with the flag set, "wmv" keeps "WMV", and
					// anything else is kept upper-cased and logged.
					sChannelFormat = sChannelFormat.ToUpper();
					bool isQuickTimeChannel = false;

					if (sChannelFormat == "MOV")
					{
						isQuickTimeChannel = true;
						sChannelFormat = "QuickTime";
					}
					else if (sChannelFormat == "M4V")
					{
						isQuickTimeChannel = true;
						sChannelFormat = "QuickTime";
					}
					else if (sChannelFormat == "MP4")
					{
						isQuickTimeChannel = true;
						sChannelFormat = "QuickTime";
					}
					else if (sChannelFormat == "WMV")
					{

					}
					else
					{
						TVTonicManager.Current.Log.Info(string.Format("!!!! Unknown Channel Format '{0}': Channel '{1}'\n", sTitle, sChannelFormat));
					}

					CRSSChannel oExternalChannel = null;
					// Looks up the static table by title, so a channel already built by this or
					// another guide is reused rather than recreated.
					RSSChannel oNewChannel = (RSSChannel) m_oAllChannelsHash[sTitle];

					if (oNewChannel == null)
					{
						oNewChannel = (RSSChannel) TVTonicManager.Current.GetWrapper(0, typeof(RSSChannel));
						if (oNewChannel != null)
						{
							string sXmlUrl = GetStringProp(oChannelNode, "xmlUrl");
							CRSSFeed oFeed = null;
							try
							{
								// The feed is matched by the entry's xmlUrl. A lookup that throws
								// is treated the same as no match, leaving the channel without a
								// linked feed channel.
								oFeed = oFeeds.Find(sXmlUrl);
							}
							catch(Exception)
							{
								oFeed = null;
							}
							if(oFeed != null)
							{
								// Only the feed's first channel, at index 0, is linked to the
								// guide channel.
								oExternalChannel = oFeed.Channels.ChannelByIndex(0);
								if(oExternalChannel != null)
								{
									oNewChannel.ObjectId = oExternalChannel.RSSChannelId;
									oNewChannel.Object = oExternalChannel;
								}
							}

							oNewChannel.IsGuideChannel = true;
							oNewChannel.OnChannelMenu = true;
							oNewChannel.Title = sTitle;
							m_oAllChannelsHash[sTitle] = oNewChannel;
							oNewChannel.Guide = this;
						}
						else
						{
							TVTonicManager.Current.Log.Error("Guide.LoadChannels Error NewChannel == null\n");
						}
					}
					else
					{
						// A reused channel keeps the feed channel it was linked to when first
						// created. Its xmlUrl is not looked up again.
						oExternalChannel = oNewChannel.Object;
					}
					
					
					if (oNewChannel != null)
					{
						// These attributes are overwritten on every load, so a changed guide file
						// updates existing channels on reload.
						oNewChannel.XmlUrl = GetStringProp(oChannelNode, "xmlUrl");
						oNewChannel.Description = GetStringProp(oChannelNode, "description");
						oNewChannel.ImageUrl = GetStringProp(oChannelNode, "imageURL");
						oNewChannel.Copyright = GetStringProp(oChannelNode, "copyright");
						oNewChannel.RatingCode = GetStringProp(oChannelNode, "ratingCode");
						oNewChannel.ShowOnTVTonicToday = GetBooleanProp(oChannelNode, "showOnTVTonicToday");
						oNewChannel.ServiceName = GetStringProp(oChannelNode, "tvtonicServiceName");
						oNewChannel.ServiceUUID = GetStringProp(oChannelNode, "serviceUUID");
						oNewChannel.HtmlUrl = GetStringProp(oChannelNode, "htmlUrl");
						oNewChannel.Type = GetStringProp(oChannelNode, "type");
						oNewChannel.TrackingLevel = GetStringProp(oChannelNode, "trackingLevel");
						oNewChannel.ChannelFormat = sChannelFormat;
						oNewChannel.CustomProperty = GetStringProp(oChannelNode, "customProperty");
						// A missing or unparsable cacheAllocation gives 1500.
						oNewChannel.CacheAllocation = GetDoubleProp(oChannelNode, "cacheAllocation", 1500);
						oNewChannel.AdService = GetStringProp(oChannelNode, "useAdsFromServiceUUID");
						oNewChannel.TalriTorCategory = GetStringProp(oChannelNode, "useAdsFromTalriTor");

						if(oExternalChannel != null)
						{
							// Copies the guide's settings onto the linked feed channel so both
							// carry the same values.
							oExternalChannel.AdService = oNewChannel.AdService;
							oExternalChannel.TalriTorCategory = oNewChannel.TalriTorCategory;
							oExternalChannel.CustomProperty = oNewChannel.CustomProperty;
							oExternalChannel.TrackingLevel = oNewChannel.TrackingLevel;
							oExternalChannel.ChannelFormat = oNewChannel.ChannelFormat;

							if(oNewChannel.ImageUrl != "")
							{
								if(oExternalChannel.Image != null)
								{
									WXCacheMgr.CCacheObject oInternalCacheObject = (WXCacheMgr.CCacheObject)oExternalChannel.Image.CacheObject;
									if(oInternalCacheObject != null)
									{
										// When the guide's image URL differs from the cached one,
										// the cache entry is pointed at the new URL. Its local
										// path is cleared, it is soft-deleted, and it is
										// refreshed, so the old image file is not reused.
										if(oInternalCacheObject.URL != oNewChannel.ImageUrl)
										{
											oInternalCacheObject.URL = oNewChannel.ImageUrl;
											oInternalCacheObject.LocalPathName = "";
											oInternalCacheObject.SoftDelete();
											oInternalCacheObject.Status = WXCacheMgr.ObjectStatus.statusUnknown;
											oInternalCacheObject.Refresh(true);
										}
									}
								}
								else if(oNewChannel.ImageUrl != "")
								{
									// The feed channel has no image yet, so a new channel image
									// and a cache entry are created in the object store and linked
									// together.
									CObjectStore objectStore = (CObjectStore) Shrek.GetStore();
									if(objectStore != null)
									{
										IWXPersistObj channelImage = objectStore.CreateObject("JaltaVex.RSSChannelImage.1", oExternalChannel);
										IWXPersistObj cacheObject = objectStore.CreateObject("WXCacheMgr.CacheObject.1", null);
										
										if(channelImage != null && cacheObject != null)
										{
											CCacheObject internalCacheObject = (CCacheObject)cacheObject;
											CRSSChannelImage internalChannelImage = (CRSSChannelImage)channelImage;
        
											if(internalCacheObject != null && internalChannelImage != null)
											{
												// Ensure the channelMenu bits match for preview channels
												// If we do not do this the interlnal object resets the node meaning
												// any bits requiring caching at a later date are lost
												channelImage.TempObj = oExternalChannel.Feed.IsPreview;

												internalChannelImage.CacheObject = (JaltaVex.ICacheObject)internalCacheObject;
												internalChannelImage.Link = string.Format("Update From Guide {0}", UUID);
												internalChannelImage.Width = 0;
												internalChannelImage.Height = 0;
												internalChannelImage.Save(true);
        
												cacheObject.TempObj = oExternalChannel.Feed.IsPreview;

												// Polls daily. LastRefresh is set to
												// DateTime.MinValue, so no previous refresh is
												// recorded for the new entry.
												internalCacheObject.PollingRate = "1D";
												internalCacheObject.LastRefresh = DateTime.MinValue;						
												internalCacheObject.RefreshType = WXCacheMgr.RefreshType.Asynchronous;
												internalCacheObject.URL = oNewChannel.ImageUrl;
												internalCacheObject.Save(true);

												oExternalChannel.Image = internalChannelImage;
												// Registers the image with the cache manager plug-in
												// under the channel's cache group name.
												oExternalChannel.Image.Register((JaltaVex.ICacheMgr)Shrek.GetClientPlugIn("CacheMgr"), oExternalChannel.CacheGroup.Name);
											}
										}
									}
								}
							}
							else
							{
								// An empty imageURL in the guide removes any image from the linked
								// feed channel.
								oExternalChannel.Image = null;
							}
						}

                        // Every channel also joins "All". For example, "News,Sports" becomes
                        // "News,Sports,All", and an empty category list becomes "All".
                        if(sCategories == "")
                        {
                            sCategories += "All";
                        }
                        else
                        {
                            sCategories += ",All";// All categories rolled into one.
                        }

						// Names are used exactly as split, with no trimming, so "News, Sports"
						// yields a category named " Sports".
						foreach(string sCategory in sCategories.Split(','))
						{
							Category oCategory = this[sCategory];
							if (oCategory == null)
							{
								oCategory = (Category) TVTonicManager.Current.GetWrapper(0, typeof(Category));
								oCategory.Guide = this;
								oCategory.Name = sCategory;
								AddCategory(oCategory);
							}

							if(oCategory != null)
							{
								// The title check keeps a reload from adding the same channel to a
								// category twice.
								if(!oCategory.ChannelExists(sTitle))
								{
									oCategory.AddChannel(oNewChannel, bSuppressQuickTime, isQuickTimeChannel);
								}
							}
						}
					}
				}
				catch(Exception e)
				{
					TVTonicManager.Current.Log.Error(string.Format("LoadChannels: {0}", e.Message));
				}
			}

		
			TVTonicManager.Current.Log.Debug("<<<< Guide LoadChannels\n");
		}
		#endregion
        #region Download
        /// <summary>
        /// Runs on the worker thread. When DownloadRequired is true it fetches the guide and
        /// records in m_reloadRequired whether there is a file for the completion step to parse.
        /// </summary>
        private void RefreshThread()
        {
            try
            {
                if(DownloadRequired())
                {
                    Status = GuideStates.Downloading;

                    string sURI = string.Format("http://guide.example/Webservice/WXRSS/getOPML.asp?guide={0}", UUID);
                    TVTonicManager.Current.Log.Debug(string.Format("Downloading Guide '{0}' ({1}) URL {2}", Title, UUID, sURI));
                    // True if the download succeeded or an older guide file is still present. For
                    // example, when the server is unreachable but yesterday's file exists, the old
                    // guide is parsed again.
                    m_reloadRequired = Download(sURI) || File.Exists(PathName);
                }
            }
            catch (Exception e)
            {
                TVTonicManager.Current.Log.Info(string.Format("ERROR : Guide.Refresh : {0}\n", e.Message));
                // After an exception the flag is forced to true, so parsing is still attempted,
                // and any missing file surfaces as a load error.
                m_reloadRequired = true;
            }
        }

        public string FileName
        {
            // For example, UUID "abc" gives "Guide-abc.xml" in the cache directory.
            get{return String.Format("Guide-{0}.xml", UUID);}
        }

        public string PathName
        {
            get
            {
                return Path.Combine(Shrek.CacheDir, FileName);
            }
        }

        public string OldPathName
        {
            get
            {
                // The backup copy Download makes before overwriting the guide, for example
                // "Old_Guide-abc.xml".
                return Path.Combine(Shrek.CacheDir, "Old_" + FileName);
            }

        }

        /// <summary>
        /// Offline, it always returns false. With a cached file younger than the configured
        /// interval it returns false. Otherwise, including when there is no file or the config
        /// cannot be read, it returns true.
        /// </summary>
        public bool DownloadRequired()
        {
            if(!TVTonicManager.Current.IsConnected)
            {
                return false;
            }

            // Default interval of one hour, used when Config.xml or its RefreshInterval node is
            // missing or invalid.
            double dRefreshHours = 1.0;
            TimeSpan span = TimeSpan.Zero;

            if (File.Exists(PathName))
            {
                try
                {
                    string sSettingsPathName = Path.Combine(Shrek.CacheDir, "Config.xml");
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(sSettingsPathName);

                        XmlNode refreshNode = doc.SelectSingleNode("/Config/TVTonicMCE/Guide/RefreshInterval");
                        if (refreshNode != null)
                        {
                            // RefreshInterval is in hours and may be fractional. For example,
                            // "0.5" means a half-hour lifetime.
                            dRefreshHours = Double.Parse(refreshNode.InnerText);
                        }
                    }
                    catch(Exception xmlerr) 
                    {
                        TVTonicManager.Current.Log.Error(string.Format("Guide: Error getting guide refresh interval {0}",xmlerr.Message)); 
                        dRefreshHours = 1.0; //default to 1 hour
                    }

                    DateTime dt = File.GetLastWriteTime(PathName);
                    // For example, a file written 30 minutes ago gives 0.5 hours. That is under
                    // the 1.0 default, so no download happens; with an interval of 0.25 the
                    // download proceeds.
                    span = DateTime.Now - dt;
                    if (span.TotalHours < dRefreshHours)
                    {
                        TVTonicManager.Current.Log.Info(string.Format("(NO DOWNLOAD REQUIRED) Cached PathName {0} Age {1} Life {2} {3} {4}\n", 
                            PathName, span.TotalHours, dRefreshHours, File.GetLastWriteTime(PathName).ToLongDateString(), File.GetLastWriteTime(PathName).ToLongTimeString()));
                        return(false);
                    }
                }
                catch (Exception e)
                {
                    TVTonicManager.Current.Log.Info(string.Format("(ERROR) Cached PathName {0} {1}\n", PathName, e.Message));
                }
            }

            // Also reached when no cached file exists. In that case span is still zero, and the
            // logged write time is the default that File.GetLastWriteTime returns for a missing
            // file.
            TVTonicManager.Current.Log.Info(string.Format("(DOWNLOAD REQUIRED) Cached PathName {0} Age {1} Life {2} {3} {4}\n", 
                PathName, span.TotalHours, dRefreshHours, File.GetLastWriteTime(PathName).ToLongDateString(), File.GetLastWriteTime(PathName).ToLongTimeString()));
            return true;

        }

        /// <summary>
        /// Returns false when the document's root is an Error element or the query throws, and true
        /// otherwise.
        /// </summary>
        private bool ConfigCheck(XmlDocument doc)
        {
            try
            {
                XmlNode errorNode = doc.SelectSingleNode("/Error");
                if (errorNode != null)
                {
                    return false;
                }
                return true;
            }
            catch(Exception e)
            {
                TVTonicManager.Current.Log.Error(string.Format("Guide {0} failed {1}", Title, e.Message));
            }
            return false;
        }


        /// <summary>
        /// Posts to the guide service and parses the whole response as XML. A normal document
        /// becomes the new guide file at PathName, and the previous file is kept at OldPathName.
        /// Returns true only when PathName exists afterwards.
        /// </summary>
        public bool Download(string sURI)
        {
            XmlDocument doc = null;
            try
            {

                TVTonicManager.Current.Log.Info(String.Format("Download {0}\n", sURI));

                // GetTempFileName creates the empty temp file. The finally block deletes it on
                // every path, including early returns.
                string sTempPathName = Path.Combine(Path.GetTempPath(), Path.GetTempFileName());
                HttpWebRequest wr = (HttpWebRequest) HttpWebRequest.Create(sURI);
                wr.UserAgent = TVTonicManager.Current.UserAgent;
                // Sent as a POST with a zero-length body, a ten-second timeout and no keep-alive.
                wr.Method = "POST"; // We are sending something to the server
                wr.Timeout = 10 * 1000;
                wr.ContentType = "text/xml";
                wr.KeepAlive = false;
                wr.ProtocolVersion = HttpVersion.Version11;
                wr.ContentLength = 0;

                doc = new XmlDocument();
                doc.XmlResolver = null;
                HttpWebResponse wrsp = null;
                try
                {
                    // A response that is not well-formed XML makes LoadXml throw. The catch below
                    // sets Status to Error and stores the message in Error.
                    wrsp = (HttpWebResponse) wr.GetResponse();
                    Stream receiveStream = wrsp.GetResponseStream();
                    StreamReader sr = new StreamReader(receiveStream);
                    string sRspContent = sr.ReadToEnd();

                    // Load document content from server request response
                    doc.LoadXml(sRspContent);
                    sr.Close();
                    receiveStream.Close();
                    wrsp.Close();

                    TVTonicManager.Current.Log.Debug(string.Format("Guide.Download Save '{0}'", sTempPathName));
                    doc.Save(sTempPathName);

                    // The server reports failures as an Error root element with ErrorCode and
                    // ErrorDescription children. The guide file is left unchanged, and false is
                    // returned.
                    XmlNode errorNode = doc.SelectSingleNode("/Error");
                    if (errorNode != null)
                    {
                        Status = GuideStates.Error;
                        XmlNode codeNode = errorNode.SelectSingleNode("ErrorCode");
                        XmlNode descNode = errorNode.SelectSingleNode("ErrorDescription");
                        TVTonicManager.Current.Log.Error(string.Format("{0} : {1}", codeNode.InnerText, descNode.InnerText));
                        return(false);
                    }

                    if (File.Exists(PathName))
                    {
                        TVTonicManager.Current.Log.Debug(string.Format("Guide.Download Copy '{0}' to {1}", PathName, OldPathName));
                        // Backs up the current guide before it is overwritten, replacing any
                        // earlier backup.
                        File.Copy(PathName, OldPathName, true);
                    }

                    // If we downloaded a new version of the file - copy it over the current guide file...
                    if (File.Exists(sTempPathName))
                    {
                        TVTonicManager.Current.Log.Debug(string.Format("Guide.Download Copy '{0}' to {1}", sTempPathName, PathName));
                        // Overwrites the live guide only after the response has parsed and passed
                        // the error check.
                        File.Copy(sTempPathName, PathName, true);
                        if (File.Exists(PathName))
                        {
                            return(true);
                        }

                        TVTonicManager.Current.Log.Error(string.Format("Error downloading guide {0} File not found!", Title));
                        return(false);
                    }
                    
                    TVTonicManager.Current.Log.Error(string.Format("Error downloading guide {0} File not found!", Title));
                    return(false);
                }
                catch (Exception ge)
                {
                    TVTonicManager.Current.Log.Error(string.Format("Error downloading guide {0} {1}", Title, ge.Message));
                    Status = GuideStates.Error;
                    Error = ge.Message;
                }
                finally
                {
                    // Closes the response even when an exception skipped the earlier Close.
                    if (wrsp != null) wrsp.Close();
                    File.Delete(sTempPathName);
                }
            }
            catch (Exception e)
            {
                TVTonicManager.Current.Log.Info(string.Format("Download Error\n\t\t{0}\n\t\t{1}\n", sURI, e.Message));
                Status = GuideStates.Error;
                Error = e.Message;
            }
            return(false);
        }
        #endregion
        #endregion
    }
}
