using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Threading;
using System.Xml;
using client.player;

namespace client
{
	/// <summary>
	/// Main implementation of the talritor api.
	/// </summary>
	public class ClientImpl : TalriTorAmsClientComponent, TalritorServiceContainer, PlayListContainer
	{
		/// <summary>
		/// Implements the client api, the playlist callbacks from the player, and the service
		/// container callbacks. The per-request ad state below is written by handle_ad_block on the
		/// caller's thread and read by run on a worker thread.
		/// </summary>
		private InternalLogger logger;
		private TalritorServiceImpl talritorService;
		private TalritorServiceHandle serviceHandle;
		private List<ContentInfo> contentItems;
		private TalriTorAmsClientContainer container;
		private PlayListComponent playlist_player;
		private DatabaseManager dbManager;
		private CookieUtils cookieUtils;
		private String storageDirPath;
		private String adDirPath;
		private String playlistDirPath;
		private String tempDirPath;
		private String savedFilesPath;
		private long storageMaxBytes;
		private Boolean storageLimitHit;
		private Properties properties;
		private List<PlaybackFeatures> disallowedfeatures;
		private VideoFileFormat useVidFormat;
		private String userSuppliedViewerID;

		///
		/// Vars used for the impl PlaylistContainer interface
		///
		///content recently requested and still being processed
		private volatile ContentInfo handle_ad_content_info; 
		///block type recently requested and still being processed
		private volatile AdBlockType handle_ad_block_type;
		///count of midroll (adgroup) for a currently processing request
		private volatile Int32 midroll_number = 0;
		///if there are no ads for a request, the playlist will be "empty"
		private Boolean playlist_empty = false;
		///thread to run to handle a recent content request while this thread is running.
		private volatile Thread handleAdBlockThread;

		///the most recently requested content id
		private String current_content_id;
		///the most recently requested slot
		private AdBlockType currentSlot;
		///the most recently requested adgroup
		private Int32 currentAdgroup = 0;
		///the content info for the last requested content
		private ContentInfo currentContent;

		///pull values out of playlist xml to determine lengths of ad blocks
		private Object[] adblock_lengths = new Object[4];
		///playlist xml document
		private XmlDocument playlist_doc = new XmlDocument();
		///stack of playlist items
		private List<PlayListItem> ad_stack = new List<PlayListItem>();
		///holds latest playlist xml string
		private String playlist_string;

		///whether the last connectivity check succeeded
		internal static Boolean online_status_flag = false;

		///
		/// Internal ad playlist request thread.  Continue looping while there are ad blocks left.
		///
		public void run()
		{
			// Runs on the thread started by handle_ad_block, so it must only read
			// handle_ad_content_info, handle_ad_block_type and midroll_number as they were set
			// just before that thread started.
			if (talritorService== null)
			{
				logger.Debug("Talritor Service has not been initialized. Please try again");
			}
			else
			{
				// A null list means the playlist could not be fetched or parsed. The request still
				// has to end through playlistFinished so the container hears that the block is
				// done.
				List<PlayListItem> itemList = build_dynamic_playlist(handle_ad_content_info, handle_ad_block_type, midroll_number, null);
				if (itemList == null)
				{
					//something went wrong trying to get the playlist. this can happen because
					//of an exception getting the ad content.  abort the request.
					playlistFinished();
				}
				else
				{
					Boolean someFilesMissing = false;
					try
					{
						// Items are removed from itemList inside the loop, so iterating over a
						// copy avoids modifying the collection being enumerated.
						PlayListItem[] listcopy = new PlayListItem[itemList.Count];
						itemList.CopyTo(listcopy);
						foreach (PlayListItem nitem in listcopy)
						{
							if (nitem.getVideoFileInfo() == null)
							{
								someFilesMissing = true;
								itemList.Remove(nitem);
							}
						}
					}
					catch(Exception e)
					{
						// Returning here skips playlistFinished, so the container is never told
						// that this block finished and handleAdBlockThread stays set.
						logger.Error("Exception parsing ad block playlist", e);
						return;
					}

					//ready to ask player to play the ad block
					if (itemList.Count > 0)
					{
						// Only items whose video file has been downloaded reach the player.
						// Completion is reported later through playlistFinished or
						// playlistStopped.
						playlist_player.playlistPlay(itemList, currentSlot);
					}
					else
					{
						// empty -- report empty ad block, handle_ad_block_finished called later.
						playlist_empty = true;
						if (someFilesMissing)
						{
							logger.Debug("No Ad Video downloaded for the requested playlist");
							// Clearing the content id forces the next request to be treated as new
							// content, so the playlist is fetched and parsed again instead of
							// reusing the ad stack.
							current_content_id = "";
							someFilesMissing = false; //re-init for next round if we get one
						}
						else
						{
							logger.Debug("Requested playlist is empty");
							// When the external downloader status is true, the content id is kept
							// and the next request reuses the cached playlist and ad stack.
							if (!talritorService.getExternalDownloaderStatus())
							{
								current_content_id = "";
							}
						}
						// An empty block is still reported as finished so the container can
						// continue playback.
						playlistFinished();
					}
				}
			}
		}

		public ClientImpl(TalriTorAmsClientContainer container)
		{
			this.container = container;
		}

		/// <summary>
		/// Initialize the internal service implementation. Should be called
		/// after the content list has been set.
		/// </summary>
		/// <param name="storage_dir_path">The directory to store cached playlists and ad content</param>
		/// <param name="storage_max_megabytes">The maximum size in megabytes that should be taken by content/ad storage</param>
		/// <param name="ad_server_url">The URL to use for retrieving ads</param>
		/// <param name="domain_id">The domain id in which this content resides.</param>
		/// <param name="viewer_id">The viewer id of this viewer</param>
		/// <returns>True if successful, else false</returns>
		public Boolean init_client(String storage_dir_path, int storage_max_megabytes, String ad_server_url, String domain_id, String viewer_id)
		{
			logger = new InternalLogger(container.getLoggerComponent());
			properties = new Properties(this, logger);
			userSuppliedViewerID = viewer_id;
			storageLimitHit = false;
			// Megabytes are converted with 64-bit multiplication so large limits do not overflow
			// int; for example 4096 becomes 4294967296 bytes.
			storageMaxBytes = storage_max_megabytes * 1024L * 1024L;

			//all operations that write to the client cache store take place in 
			//subdirectories under the main storage directory.  this will reduce the
			//work that the the DirSpaceUsage object has to do.
			storageDirPath = storage_dir_path.Trim();
			// Everything the client writes lives in these subdirectories of the storage directory.
			// diskSpaceAvailable measures usage and evicts ad components here.
			adDirPath = storageDirPath + "/ads";
			playlistDirPath = storageDirPath + "/playlists";
			tempDirPath = storageDirPath + "/temp";
			savedFilesPath = storageDirPath + "/saved";

			// Each directory is created if it is missing, because the database and the downloader
			// expect these paths to exist.
			DirectoryInfo dir = new DirectoryInfo(adDirPath);
			if (!dir.Exists)
			{
				dir.Create();
			}
			dir = new DirectoryInfo(playlistDirPath);
			if (!dir.Exists)
			{
				dir.Create();
			}
			dir = new DirectoryInfo(tempDirPath);
			if (!dir.Exists)
			{
				dir.Create();
			}
			dir = new DirectoryInfo(savedFilesPath);
			if(!dir.Exists)
			{
				dir.Create();
			}

			// The database must be ready before the service starts and before cookie handling is
			// set up. On failure the method returns early with the remaining fields still null.
			dbManager = new DatabaseManager(storageDirPath, this.logger);
			if (!dbManager.initialize())
			{
				logger.Debug("Init db manager failed.");
				dbManager = null;
				return false;
			}

			//impl is responsible for client cache management, including managing ad data
			//and playlist dirs.  impl will pass these dirs along to the downloader and
			//any other dependencies that need to store/retrieve data.
			talritorService = new TalritorServiceImpl(this);
			// A null handle means the service failed to start. Every later call that goes through
			// serviceHandle depends on it being non-null.
			serviceHandle = talritorService.init_talritor_service(adDirPath, playlistDirPath, tempDirPath,
				ad_server_url, domain_id, viewer_id, 1800,
				container.getDownloaderComponent(talritorService),
				this.logger);
			if (serviceHandle == null)
			{
				logger.Debug("Init talritor service failed.");
				talritorService = null;

				return false;
			}

			playlist_player = new PlayListImpl(this, this.logger);
			// The player component is created against the playlist's own player container, so
			// playback callbacks come back through PlayListImpl.
			playlist_player.initialize(container.getPlayerComponent(playlist_player.getPlayerContainer()));
			// The content list is copied, so later adds and removes change this list and not the
			// container's.
			contentItems = new List<ContentInfo>(container.get_content_list());
			talritorService.set_content_list(serviceHandle, contentItems, false);

			//set up preferred formats
			talritorService.set_preferred_video_format(useVidFormat);
			// Only the first entry of each preferred-format array is used, and the array is
			// assumed to be non-empty when it is not null.
			AudioFileFormat[] prefAudFormats = container.getPreferredAudioFormats();
			if (prefAudFormats != null)
			{
				talritorService.set_preferred_audio_format(prefAudFormats[0]);
			}
			ImageFileFormat[] prefImageFormats = container.getPreferredImageFormats();
			if(prefImageFormats != null)
			{
				talritorService.set_preferred_image_format(prefImageFormats[0]);
			}

			cookieUtils = new CookieUtils(dbManager, logger);
			disallowedfeatures = new List<PlaybackFeatures>();
			// Fast-forward is always disallowed during ads. The parser receives this list, and
			// setPlaybackFeaturesDisallowedDuringAds leaves it unchanged.
			disallowedfeatures.Add(PlaybackFeatures.FASTFORWARD);

			return true;
		}

		/// <summary>
		/// Set additional playlist parameters that will be passed to an ad server.
		/// </summary>
		/// <param name="playlist_parameters">Additional parameters for the playlist request</param>
		public void set_additional_playlist_parameters(AdditionalPlaylistParameters playlist_parameters)
		{
			talritorService.set_additional_playlist_parameters(playlist_parameters);
		}

		/// <summary>
		/// The client calls this whenever additional content which the device
		/// is required to download is pushed to the player. 
		/// </summary>
		/// <param name="new_content">Information about the new content</param>
		public void content_downloading(ContentInfo new_content)
		{
			// Content ids are compared with ==, which for strings compares values. A duplicate is
			// logged and not added, but the service list is still refreshed.
			Boolean contentIsCurrent = false;
			foreach (ContentInfo oldContent in contentItems)
			{
				if (oldContent.getContentId() == new_content.getContentId())
				{
					contentIsCurrent = true;
					break;
				}
			}

			if (!contentIsCurrent)
			{
				logger.Debug("Adding content id " + new_content.getContentId() + " to list of current content");
				contentItems.Add(new_content);
			}
			else
			{
				logger.Warn("Content id " + new_content + " already on current content");
			}
			// The final argument is true here and false on init and delete, which lets the service
			// tell newly downloading content apart from a full list reset.
			talritorService.set_content_list(serviceHandle, contentItems, true);
		}

		/// <summary>
		/// The client should notify the runtime whenever content is removed, 
		/// so that any unused videos can be deleted and ads are not unnecessarily
		/// downloaded.
		/// </summary>
		public void content_deleted(ContentInfo deleted_content)
		{
			foreach (ContentInfo belonging_content in contentItems)
			{
				if (belonging_content.getContentId() == deleted_content.getContentId())
				{
					logger.Debug("Removing content id " + deleted_content.getContentId() + " from list of current conntent.");
					// Removing inside the foreach is allowed only because the loop breaks at once.
					// Without the break the next iteration would throw.
					contentItems.Remove(belonging_content);
					break;
				}
			}

			talritorService.set_content_list(serviceHandle, contentItems, false);
		}

		/// <summary>
		/// Get the lengths of each block type in a playorder sequence defined in an ad xml document.
		/// </summary>
		/// <param name="doc">The ad xml document</param>
		/// <returns>Result array</returns>
		public object[] getAdblockLengths(XmlDocument doc)
		{
			// Returns an array of four entries: [0] is the highest preroll playorder, [1] the
			// highest postroll playorder, [2] an int array of the highest playorder for each
			// midroll adgroup, and [3] the highest adgroup number seen.
			Int32 adgroupCount = 0;
			Object[] ret_length = new Object[4];
			ret_length[0] = 0; ret_length[1] = 0; ret_length[2] = null; ret_length[3] = 0;
			XmlNodeList adsNodeList = doc.GetElementsByTagName("ads");
			// Expects at least one ads element. Slot elements are read from the grandchildren of
			// that element.
			XmlNode ads = adsNodeList.Item(0);
			XmlNodeList adNodes = ads.ChildNodes;
			List<XmlNode> slotNodeList = new List<XmlNode>();
			List<Int32> slotGroups = new List<Int32>();
			for (int i = 0; i < adNodes.Count; i++)
			{
				XmlNode adNode = adNodes.Item(i);
				XmlNodeList childList = adNode.ChildNodes;
				for (int j = 0; j < childList.Count; j++)
				{
					XmlNode child = childList.Item(j);
					if (child.Name == "slot")
					{
						slotNodeList.Add(child);
						if (child.InnerText == "MIDROLL")
						{
							if (child.Attributes["adgroup"] != null)
							{
								Int32 grp = Convert.ToInt32(child.Attributes["adgroup"].Value);
								if (!slotGroups.Contains(grp))
								{
									slotGroups.Add(grp);
								}
								if (grp > adgroupCount)
								{
									adgroupCount = grp;
								}
							}
						}
					}
				}
			}
									
			// The size comes from the highest adgroup number, so groups {1,3} get an array of
			// length 3 and group 2 keeps a length of 0.
			ret_length[2] = new int[adgroupCount];
			for (int k = 0; k < slotNodeList.Count; k++)
			{	
				XmlNode node = slotNodeList[k];
				String slotName = node.InnerText;
				Int32 playorder = 0;
				Int32 adgroup = 0;
				if (node.Attributes["playorder"] != null)
				{
					playorder = Convert.ToInt32(node.Attributes["playorder"].Value);
				}
				if (node.Attributes["adgroup"] != null)
				{
					adgroup = Convert.ToInt32(node.Attributes["adgroup"].Value);
				}

				if (slotName == "PREROLL")
				{
					if(playorder > Convert.ToInt32(ret_length[0].ToString()))
					{
						ret_length[0] = playorder;
					}
				}
				else if (slotName == "POSTROLL")
				{
					if(playorder > Convert.ToInt32(ret_length[1].ToString()))
					{
						ret_length[1] = playorder;
					}
				}
				else if (slotName == "MIDROLL")
				{
					int[] mid_lengths = (int[])ret_length[2];
					// Adgroups are 1-based, so group n is stored at index n-1. Values outside
					// 1..length are ignored so they cannot index out of bounds.
					if (adgroup < 1 || adgroup > mid_lengths.Length)
					{
						logger.Debug("ignoring midroll slot with adgroup " + adgroup);
						continue;
					}
					if (mid_lengths[adgroup-1] == 0 || playorder > mid_lengths[adgroup-1])
					{
						mid_lengths[adgroup-1] = playorder;
					}
					if (adgroup > adgroupCount)
					{
						adgroupCount = adgroup;
					}
				}
			}

			ret_length[3] = adgroupCount;
			logger.Debug("prerolls: " + ret_length[0].ToString());
			logger.Debug("postrolls: " + ret_length[1].ToString());
			logger.Debug("midroll count: " + ret_length[3].ToString());

			int[] outmid = (int[])ret_length[2];
			for (int i = 0; i < outmid.Length; i++)
			{
				logger.Debug("midroll " + i + ": " + outmid[i]);
			}

			return ret_length;
		}

		/// <summary>
		/// Builds a new playlist with the latest requested content over the loaded playlist playorder.
		/// </summary>
		/// <param name="content">Content pointing to the playlist</param>
		/// <param name="ad_block_type">Slot type (i.e., preroll, midroll, postroll)</param>
		/// <param name="midroll_number">Adgroup number, 0 if not a midroll</param>
		/// <param name="unit_test_playlist_file">Offline ad playlist file (for unit test)</param>
		/// <returns>Updated build playlist for the requested content.</returns>
		public List<PlayListItem> build_dynamic_playlist(ContentInfo content, AdBlockType ad_block_type, Int32 midroll_number, String unit_test_playlist_file)
		{
			XmlPlayListParser parser = new XmlPlayListParser(useVidFormat, disallowedfeatures);
			logger.Info("handle " + ad_block_type.ToString() + " for " + content.getContentId());
			Boolean new_content = false;
			Boolean out_of_sequence = false;

			// adblock_lengths starts with null entries before any playlist has been parsed. These
			// defaults let the sequence checks below convert them safely.
			if (adblock_lengths[0] == null)
			{
				adblock_lengths[0] = 0;
			}
			if (adblock_lengths[1] == null)
			{
				adblock_lengths[1] = 0;
			}
			if (adblock_lengths[3] == null)
			{
				adblock_lengths[3] = 0;
			}
			
			// A different content id means a new playlist. For the same content, the request is
			// checked against the expected order: preroll, then midrolls 1..n, then postroll.
			if (current_content_id != content.getContentId())
			{
				new_content = true;
			}
			else
			{
				if (currentSlot == AdBlockType.PREROLL_BLOCK)
				{
					if (Convert.ToInt32(adblock_lengths[3].ToString()) == 0) //if no midrolls can only play postroll
					{
						if (ad_block_type != AdBlockType.POSTROLL_BLOCK)
						{
							out_of_sequence = true;
						}
					}
					else
					{
						if (midroll_number != 1)
						{
							out_of_sequence = true;
						}
					}
				}
				else if (currentSlot == AdBlockType.MIDROLL_BLOCK)
				{
					if (currentAdgroup < Convert.ToInt32(adblock_lengths[3].ToString()))
					{
						if (currentAdgroup + 1 != midroll_number)
						{
							out_of_sequence = true;
						}
					}
					else
					{
						if (ad_block_type != AdBlockType.POSTROLL_BLOCK)
						{
							out_of_sequence = true;
						}
					}
				}
				else if (currentSlot == AdBlockType.POSTROLL_BLOCK)
				{
					// This inner check can never be true, so a request after a postroll is never
					// marked out of sequence.
					if (currentSlot != AdBlockType.POSTROLL_BLOCK)
					{
						out_of_sequence = true;
					}
				}
			}

			logger.Debug("new content = " + new_content.ToString() + ", out of sequence = " + out_of_sequence.ToString());

			//update current frame of reference
			current_content_id = content.getContentId();
			currentContent = content;
			currentSlot = ad_block_type;
			if (currentSlot == AdBlockType.MIDROLL_BLOCK)
			{
				currentAdgroup = midroll_number;
			}
			else
			{
				currentAdgroup = 1; //not used outside of midrolls
			}
			
			if(new_content)
			{
				if (unit_test_playlist_file != null) //for unit testing only
				{
					StreamReader sr1 = new StreamReader(unit_test_playlist_file);
					playlist_string = sr1.ReadToEnd();
					sr1.Close();
				}
				else
				{
					playlist_string = talritorService.getPlaylist(current_content_id);
				}

				if (string.IsNullOrEmpty(playlist_string))
				{
					logger.Error("Null playlist string returned");
					current_content_id = "";
					return null;
				}

				try
				{
					playlist_doc.LoadXml(playlist_string);
					// Block lengths and the ad stack are both rebuilt from the same playlist string,
					// so they stay consistent with each other.
					adblock_lengths = getAdblockLengths(playlist_doc);

					ad_stack = parser.parseXmlString(playlist_string);
				}
				catch (Exception e)
				{
					logger.Error("Exception parsing ad playlist", e);
					current_content_id = "";
					return null;
				}
			}

			if (playlist_string == null)
			{
				logger.Error("Null playlist string returned");
				return null;
			}

			//all items in ad_stack are up to date, now build the playlist for the particular slot request
			Int32 length = 0;
			switch (currentSlot)
			{
				case AdBlockType.PREROLL_BLOCK:
					length = Convert.ToInt32(adblock_lengths[0].ToString());
					break;
				case AdBlockType.MIDROLL_BLOCK:
					int[] mid_lengths = (int[])adblock_lengths[2];
					if (midroll_number >= 1 && midroll_number <= mid_lengths.Length)
					{
						length = mid_lengths[midroll_number - 1]; //adgroups are 1-based, not 0-based
					}
					break;
				case AdBlockType.POSTROLL_BLOCK:
					length = Convert.ToInt32(adblock_lengths[1].ToString());
					break;
			}

			// Each parse of the playlist ends with one end-of-set marker, so this counts how many
			// full sets are queued.
			Int32 sets = 0;
			foreach(PlayListItem item in ad_stack)
			{
				if (item.getItemType() == PlayListItem.PlayListItemType.EndOfFullSetItem)
				{
					sets++;
				}
			}

			// An out-of-sequence request may need ads that earlier blocks already used up. A
			// second set is inserted just before the last item so more candidates are available.
			if (out_of_sequence && sets < 2)
			{
				logger.Debug("out of sequence request needs another set");
				List<PlayListItem> newstack = parser.parseXmlString(playlist_string);
				Int32 insert = ad_stack.Count - 1;
				foreach (PlayListItem nitem in newstack)
				{
					ad_stack.Insert(insert++, nitem);
				}
			}

			List<string> set_cats = new List<string>();
			Int32 i = 1;
			List<PlayListItem> ret = new List<PlayListItem>();
			// i is the playorder being filled, from 1 to length. Every branch either advances i or
			// removes an item, and an end-of-set marker adds a fresh set, so the loop keeps making
			// progress.
			while ( i <= length)
			{
				//check for end of a set marker
				PlayListItem[] stackarray = ad_stack.ToArray();
				PlayListItem nitem = stackarray[0];
				if (nitem.getItemType() == PlayListItem.PlayListItemType.EndOfFullSetItem)
				{
					logger.Debug("found end of set marker. adding another set");
					ad_stack.Remove(nitem);
					List<PlayListItem> newstack = parser.parseXmlString(playlist_string);
					Int32 insert = ad_stack.Count;
					foreach (PlayListItem newitem in newstack)
					{
						ad_stack.Insert(insert++, newitem);
					}
				}
				else 
				{
					// An item matches when each fixed constraint (slot, adgroup, playorder) equals
					// the current request and none of its categories is already used in this
					// block. This keeps competing ads out of the same block.
					if (((!nitem.getFixed_to_slot() || nitem.getSlot() == currentSlot) &&
					(!nitem.getFixed_to_adgroup() || nitem.getAdgroup() == currentAdgroup) &&
					(!nitem.getFixed_to_playorder() || nitem.getPlayorder() == i)) &&
					check_competing_category(nitem.getCategory(), set_cats))
					{
						logger.Debug("match top");
						add_categories(nitem.getCategory(), set_cats);
						ret.Add(nitem);
						ad_stack.Remove(nitem);
						i++;
					}
					else
					{
						// A non-matching item without a sequence name is dropped. Items in a named
						// sequence are kept in place while a later free item is searched for.
						if (nitem.getSequence_name() == null)
						{
							logger.Debug("discarding slot:" + nitem.getSlot() + " adgroup:" + nitem.getAdgroup() + " playorder: " + nitem.getPlayorder());
							ad_stack.Remove(nitem);
						}
						else
						{
							Boolean matched = false;
							stackarray = ad_stack.ToArray();
							// The search starts at index 1 because index 0 is the sequence item
							// being kept. It skips sequence items and set markers.
							for (int j = 1; j < ad_stack.Count; j++)
							{
								PlayListItem yitem = stackarray[j];
								if (yitem.getSequence_name() == null && yitem.getItemType() != PlayListItem.PlayListItemType.EndOfFullSetItem)
								{
									if (((!yitem.getFixed_to_slot() || yitem.getSlot() == currentSlot) &&
									(!yitem.getFixed_to_adgroup() || yitem.getAdgroup() == currentAdgroup) &&
									(!yitem.getFixed_to_playorder() || yitem.getPlayorder() == i)) && check_competing_category(yitem.getCategory(), set_cats))
									{
										logger.Debug("search matched slot:" + yitem.getSlot() + " adgroup:" + yitem.getAdgroup() + " playorder: " + yitem.getPlayorder());
										add_categories(yitem.getCategory(), set_cats);
										ret.Add(yitem);
										ad_stack.Remove(yitem);
										i++;
										matched = true;
										break;
									}
								}
							}
							if (!matched)
							{
								logger.Debug("search failed");
								// No item fits this playorder, so the position is left unfilled
								// and the block comes out shorter than length.
								i++; //don't loop forever if can't match the stack
							}
						}
					}
				}
			}
			return ret;
		}

		private void add_categories(List<string> ad_cats, List<string> cat_set)
		{
			foreach (string cat in ad_cats)
			{
				cat_set.Add(cat);
			}
		}
		/// <summary>
		/// Returns false when any category of the ad is already used in the current block. An ad
		/// with no categories always passes.
		/// </summary>
		private Boolean check_competing_category(List<string>ad_cats, List<string>cat_set)
		{
			foreach(string cat in ad_cats)
			{
				if (cat_set.Contains(cat))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Request ad content for the specified block.  This assumes that resume_downloads was called previously if download operations were previously paused.
		/// </summary>
		/// <param name="content">The content item for the ad content request</param>
		/// <param name="adBlockType">The ad block type for the ad content request</param>
		/// <param name="midroll_number">1-based index of the midroll</param>
		public void handle_ad_block(ContentInfo content, AdBlockType adBlockType, int midroll_number)
		{
			//check whether we are online by pinging a public url.
			String testUrl = "http://www.google.com";
			// Reaches a public URL to decide the online flag. The flag later marks beacons with
			// is_offline. Exceptions other than the three caught here propagate to the caller.
			try
			{
				WebRequest testRequest = null;
				WebResponse testResponse = null;
				testRequest = WebRequest.Create(testUrl);
				testRequest.UseDefaultCredentials = true;
				testResponse = testRequest.GetResponse();
				testResponse.Close();
				testRequest.Abort();
				online_status_flag = true;
			}
			catch (UriFormatException uriEx)
			{
				logger.Error("Bad request URL for ads for client " + testUrl, uriEx);
				online_status_flag = false;
			}
			catch (IOException ioEx)
			{
				logger.Error("IO exception getting playlist from " + testUrl, ioEx);
				online_status_flag = false;
			}
			catch (WebException webEx)
			{
				logger.Error("Web exception in getting response from " + testUrl, webEx);
				online_status_flag = false;
			}
			logger.Debug("Online status:" + online_status_flag.ToString());

			// Only one block may be in progress. A postroll is let through while another block is
			// active so it can be requested as soon as the content ends.
			if (handleAdBlockThread != null && adBlockType != AdBlockType.POSTROLL_BLOCK)
			{
				String errorMsg = "handle_ad_block: received ad block request when already handling ad block";
                logger.Error(errorMsg);
                throw new TalriTorException(errorMsg);
			}

			try
			{
				handle_ad_content_info = content;
				handle_ad_block_type = adBlockType;
				if (adBlockType == AdBlockType.MIDROLL_BLOCK)
				{
					this.midroll_number = midroll_number;
				}
				else
				{
					this.midroll_number = 0;
				}
				// Each request gets a new thread that runs run. handleAdBlockThread is cleared
				// only when the playlist finishes or stops.
				handleAdBlockThread = new Thread(new ThreadStart(run));
				handleAdBlockThread.Start();
			}
			catch(TalriTorException e)
			{
				throw e;
			}
			
		}

		/// <summary>
		/// Shuts down the download processing thread if no downloads are currently in
		/// progress.  Any requests that are currently being handled will be completed.
		/// Any future requests will not function until the downloads have been resumed.
		/// </summary>
		public void pause_downloads()
		{
			talritorService.pause_downloads(serviceHandle);
		}

		/// <summary>
		/// Resumes the download processing thread so that requests can continue to be handled.
		/// Has no effect if the thread is already running.
		/// </summary>
		public void resume_downloads()
		{
			talritorService.resume_downloads(serviceHandle);
		}

		/// <summary>
		/// Shuts down the download processing thread, whether or not it is currently performing downloads.
		/// </summary>
		public void shutdown()
		{
			talritorService.shutdown(serviceHandle);
		}

		public List<ServiceNotificationData> getAllNotificationRecords()
		{
			return dbManager.getAllNotificationRecords();
		}

		public void deleteNotificationRecord(ServiceNotificationData data)
		{
			dbManager.deleteNotificationRecord(data);
		}

		/// <summary>
		///  save the cookie array in the database
		/// </summary>
		public void saveCookies(List<String> cookieStrings, String sourceUrl)
		{
			List<Cookie> cookies = new List<Cookie>();
			if (cookieStrings != null)
			{
				foreach (String cookieString in cookieStrings)
				{
					Cookie cookie = CookieUtils.parseCookie(cookieString, sourceUrl);
					if (cookie != null)
					{
						cookies.Add(cookie);
						logger.Debug("Added cookie:" + cookieString);
					}
				}
				if (cookies.Count > 0)
				{
					cookieUtils.saveCookies(cookies);
				}
			}
		}

		/// <summary>
		///  Init: converts the database cookie array into a string array with the right
		/// domain and path.  Does not do any DNS lookup, so this can be called when
		/// offline.
		/// </summary>
		public List<String> getCookies(String sourceUrl)
		{
			List<String> retStr = new List<String>();
			// An empty or null URL returns no cookies, because without a domain and path every
			// stored cookie would match.
			if (sourceUrl != null && sourceUrl != "") //could not do the domain and path match -- all cookies would match
			{
				String[] domainAndPath = CookieUtils.getDomAndPathFromUrl(sourceUrl);
				String domain = domainAndPath[0];
				String path = domainAndPath[1];
				List<Cookie> cookies = cookieUtils.getCookiesForDomainAndPath(domain, path);
				foreach (Cookie cookie in cookies)
				{
					retStr.Add(CookieUtils.formatCookieString(cookie));
				}
			
			}
			return retStr;
		}

		public void playlistFinished()
		{
			// Clearing the thread reference allows the next handle_ad_block call. playlist_empty
			// is reset after the container has been notified.
			handleAdBlockThread = null;
			container.handle_ad_block_finished(handle_ad_content_info, handle_ad_block_type);
			playlist_empty = false;
		}

		public void playlistStopped(PlayListItem currentItem, int stopTimeOffsetMS)
		{
			handleAdBlockThread = null;
			container.handle_ad_block_finished(handle_ad_content_info, handle_ad_block_type);
		}

		public void beacon(string tracker, BeaconType beacon)
		{
			//Save off to the local store first.
			ServiceNotificationData data = new ServiceNotificationData();

			if(!online_status_flag)
			{
				// Appends with &, which assumes the tracker URL already has a query string.
				tracker += "&is_offline=true";
			}

			logger.Debug("Uploading tracker url:" + tracker);

			data.setNotificationType(NotificationType.BEACON_NOTIFICATION);
			data.setTracker(tracker);
			data.setEventTime(DateTime.Now);
			dbManager.saveNotificationRecord(data);
		}

		public void thirdPartyTracker(string tracker)
		{
			//Save off to the local store first.
			ServiceNotificationData data = new ServiceNotificationData();

			logger.Debug("Uploading tracker url:" + tracker);

			data.setNotificationType(NotificationType.THIRD_PARTY_TRACKER);
			data.setTracker(tracker);
			data.setEventTime(DateTime.Now);
			dbManager.saveNotificationRecord(data);
		}

		///
		/// Add viewer information to the clickthrough info before processing
		///
		public void clickInfo(InternalClickInfo info)
		{
			String click_url = info.getClick_url();

			if(click_url == null)
			{
				logger.Debug("Click url is empty");
			}
			else
			{

				logger.Debug("handling click:" + click_url);
				// A viewer id supplied at init takes precedence. Otherwise it comes from a cookie
				// named viewer for the click URL's domain and path. If neither exists, the URL is
				// left unchanged.
				if (!click_url.Contains("viewer_id="))
				{
					String viewer = null;
					if (userSuppliedViewerID != null)
					{
						viewer = userSuppliedViewerID;
					}
					else
					{
						String[] domAndPath = CookieUtils.getDomAndPathFromUrl(click_url);
						List<Cookie> dpcookies = cookieUtils.getCookiesForDomainAndPath(domAndPath[0], domAndPath[1]);
						foreach (Cookie dpcookie in dpcookies)
						{
							if (dpcookie.getName().Equals("viewer"))
							{
								viewer = dpcookie.getValue();
								break;
							}
						}
					}
					if (viewer != null)
					{
						//assumes parameters already here from the ad server, uses &viewer_id=
						click_url = click_url + "&viewer_id=" + viewer;
						info.setClick_url(click_url);
						logger.Debug("click with viewer:" + click_url);
					}
				}


				if (info.getNotification_only())
				{
					ServiceNotificationData data = new ServiceNotificationData();

					logger.Debug("Uploading click tracker url:" + click_url);

					data.setNotificationType(NotificationType.CLICK_NOTIFICATION);
					data.setTracker(info.getClick_url());
					// Click notifications are stored with the time of the click, as beacons are.
					data.setEventTime(DateTime.Now);
					dbManager.saveNotificationRecord(data);
				}
				else
				{
					//grab the max stored click info from the local properties
					String maxClickStr = properties.getProperty(Properties.PropertyKey.MAX_CLICK_HISTORY_LENGTH);
					// int.Parse throws when the stored property is not a number.
					int maxClick = int.Parse(maxClickStr);

					//save off the click info as an object
					dbManager.saveClickInfo(info, maxClick, savedFilesPath);

					logger.Debug("Launch browser for click url " + info.getClick_url());
					BrowserLaunch brLch = new BrowserLaunch(logger);
					brLch.launch(info.getClick_url());
				}
			}

		}

		public void notifyIfStorageLimitHit()
		{
			if (storageLimitHit)
			{
				container.storageLimitExceeded();
			}
		}

		public Boolean diskSpaceAvailable()
		{
			DirSpaceUsage dirUsage = new DirSpaceUsage(storageDirPath, adDirPath, logger);
			long total_usage = dirUsage.getSpaceUsage();

			// A usage of zero is treated as a measurement failure and not as an empty directory.
			if (total_usage == 0)
			{
				logger.Debug("get dir space usage failed");
				return false;
			}

			dirUsage.findLruAdComponents();
			// Least recently used ad components are deleted until usage fits the limit.
			// deleteLruAdComponent returning zero means nothing is left to delete.
			while (total_usage > storageMaxBytes)
			{
				// The flag is set once the limit is exceeded and is never cleared here.
				// notifyIfStorageLimitHit reports it to the container.
				storageLimitHit = true;
				total_usage = dirUsage.deleteLruAdComponent();
				if (total_usage == 0)
				{
					logger.Debug("no more ad components to remove to reach usage limit, returning false");
					return false;
				}
			}
			Boolean ret =  (total_usage <= storageMaxBytes);
			logger.Debug("diskSpaceAvailable returning " + ret);
			return ret;
		}

		public String setProperty(String key, String value)
		{
			try
		    {
		        return properties.setProperty(key, value);
		    }
		    catch(TalriTorException e)
		    {
		        throw e;
		    }
		}

		public String getProperty(String key)
		{
			try
		    {
		        return properties.getProperty(key);
		    }
		    catch(TalriTorException e)
		    {
		        throw e;
		    }
		}

		public void setPlaybackFeaturesDisallowedDuringAds(List<PlaybackFeatures> features)
		{
		}

		public List<ClickInfo> getClickHistory()
		{
			return dbManager.getAllClickInfo();
		}

		public void processClick(ClickInfo info)
		{
			BrowserLaunch brLch = new BrowserLaunch(logger);
			logger.Debug("Process browser launch for click retried from the CMS client");
			// The lookup runs twice, and the browser is launched only when a URL is found for this
			// click.
			if (dbManager.getClickUrlForInfo(info) != null)
			{
				brLch.launch(dbManager.getClickUrlForInfo(info));
			}
		}

		public void deleteClickInfo(ClickInfo info)
		{
			dbManager.deleteClickInfo(info);
		}

		public void sendImpression(String impressionTracker)
		{
			ServiceNotificationData data = new ServiceNotificationData();

			logger.Debug("Uploading banner tracker url:" + impressionTracker);

			data.setNotificationType(NotificationType.BANNER_IMPRESSION);
			data.setTracker(impressionTracker);
			data.setEventTime(DateTime.Now);
			dbManager.saveNotificationRecord(data);
		}

		public void setCompanionBannerTypes(List<CompanionBannerType> companionBannerTypes)
		{
			talritorService.setCompanionBannerTypes(companionBannerTypes);
		}
	}
}
