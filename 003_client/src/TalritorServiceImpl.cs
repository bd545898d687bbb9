/*
 * Runs a background cycle that fetches an ad playlist for each content item from an ad server and
 * downloads the creatives those playlists name into a local ad directory. It then rewrites the
 * playlists to point at the local files, swaps them into the live playlist directory and deletes
 * ad files that no playlist needs any more. run drives each cycle in a fixed order: a connectivity
 * check, sending stored notifications, fetching playlists into a "_temp" directory, collecting
 * needed creatives, finding which are missing, downloading them, rewriting and swapping the
 * playlists, cleaning up, then reschedule_thread. The four hashtables hold one cycle's state and
 * are cleared by reschedule_thread. Other threads steer the cycle through the volatile flags and
 * through set_content_list, resume_downloads and downloadComplete, which can abort the service
 * thread and start a new one.
 */
using System;
using System.Collections.Generic;


namespace client
{
	/// <summary>
	/// Implements DownloaderContainer so that an external DownloaderComponent can report finished
	/// files back through downloadComplete.
	/// </summary>
	public class TalritorServiceImpl : TalritorServiceComponent, DownloaderContainer
	{
		/// <summary>
		/// Supplies cookies per URL, disk space checks and the storage limit notification used
		/// during fetches and downloads.
		/// </summary>
		private TalritorServiceContainer	container;
		private InternalLogger logger;
		private string userSuppliedViewerID;
		/// <summary>
		/// Each entry adds one "&amp;imu=" parameter carrying its region to every playlist request.
		/// </summary>
		private List<player.CompanionBannerType> companionBannerTypes;
		
		/// <summary>
		/// Written by caller threads and read by the service thread between steps; when true, run
		/// returns and the service thread ends.
		/// </summary>
		private volatile bool downloads_paused = false;
		/// <summary>
		/// Requests a short wait (60 seconds) instead of update_interval_sec. Together with
		/// external_downloads_completed, it makes reschedule_thread restart the cycle at once.
		/// </summary>
		private volatile bool reschedule_sooner = false;

		/// <summary>
		/// The three formats are handed to ExtractCreativesSrcUrls on each cycle; vformat is also
		/// matched against playlist lines in update_playlists.
		/// </summary>
		private player.AudioFileFormat aformat;
		private player.VideoFileFormat vformat;
		private player.ImageFileFormat iformat;

		private AdditionalPlaylistParameters playlistParameters;
		
		/// <summary>
		/// Replaced as a whole by set_content_list; each step copies it into an array before
		/// looping.
		/// </summary>
		private List<ContentInfo> contentItems;
		private DownloaderComponent downloaderComponent;
		/// <summary>
		/// Maps a local full path to its URL for every file handed to downloaderComponent.
		/// reschedule_thread never clears it, so a path that is still pending is not queued again
		/// in a later cycle; downloadComplete removes entries.
		/// </summary>
		private System.Collections.Hashtable externalDownloadsQueued;
		
		/// <summary>
		/// A new instance is created for every binary download in read_url_to_file and disposed
		/// after it.
		/// </summary>
		public static System.Net.WebClient webClient = null;
		
		/// <summary>
		/// Local full path to URL for every creative named in the fetched playlists. The first URL
		/// seen for a path is kept.
		/// </summary>
		private System.Collections.Hashtable creatives_needed_map = new System.Collections.Hashtable();
		/// <summary>
		/// The part of creatives_needed_map not yet on disk, built by get_downloaded_ads.
		/// Hashtable.Add throws on a duplicate key, so these maps must be cleared between cycles.
		/// </summary>
		private System.Collections.Hashtable new_creatives_map = new System.Collections.Hashtable();
		/// <summary>
		/// Full paths of files found under the ad directory before downloading; the values are
		/// empty strings.
		/// </summary>
		private System.Collections.Hashtable resident_creatives_list = new System.Collections.Hashtable();
		/// <summary>
		/// Full paths found under the ad directory after downloading, used by delete_unneeded_ads.
		/// </summary>
		private System.Collections.Hashtable new_resident_creatives_list = new System.Collections.Hashtable();
		
		String ad_dir_base_path;
		String playlist_dir_base_path;
		String temp_dir_base_path;
		String ad_server_url;
		String domain_id;
		
		/// <summary>
		/// Seconds between normal cycles; init_talritor_service overwrites this default.
		/// </summary>
		int update_interval_sec = 60;
		
		System.Threading.Thread service_thread;
		
		/// <summary>
		/// Set only by downloadComplete and reset when reschedule_thread restarts the thread.
		/// </summary>
		private bool external_downloads_completed = false; // do not reschedule thread until all external downloads have finished
		
		
		/// <summary>
		/// Each loop pass is one cycle. The steps must run in this order, because each one reads
		/// what the step before it left in the maps or in the "_temp" directory. After a failed
		/// connectivity check, reschedule_thread sleeps on this thread, normally for 60 seconds,
		/// and continue starts the check again.
		/// </summary>
		public void run()
		{
			while(true)
			{
				try
				{
					logger.Debug("Start Background thread");
					if(!checkConnectivity())
					{
						logger.Info("Connectivity check failed. Rescheduling thread soon");
						reschedule_sooner = true;
						reschedule_thread();
						continue;
					}
					try
					{
						// A pause takes effect only between steps, so a step that has already
						// started runs to its end. Returning ends the thread; resume_downloads
						// later starts a new one.
						if(downloads_paused) return;
						process_notifications();
						if(downloads_paused) return;
						get_playlists_for_client();
						if(downloads_paused) return;
						find_needed_creatives();
						if(downloads_paused) return;
						get_downloaded_ads();
						if(downloads_paused) return;
						download_ads();
						if(downloads_paused) return;
						update_playlists();
						if(downloads_paused) return;
						delete_unneeded_ads();
						if(downloads_paused) return;
						reschedule_thread();
					}catch(RetryLimitException)
					{
						// This catches a RetryLimitException raised from inside the steps. The
						// rest of the cycle is skipped and the next attempt follows the short
						// wait.
						logger.Error("Retries failed durring update from service. Rescheduling thread to start over soon.");
						reschedule_sooner = true;
						reschedule_thread();
					}
				}catch(System.Exception e) when (!(e is System.Threading.ThreadAbortException))
				{
					// The filter lets ThreadAbortException pass, so Abort from set_content_list,
					// shutdown or reschedule_thread ends the thread instead of being logged and
					// rescheduled.
					logger.Error("Exception during update from service. Rescheduling thread to start over soon.", e);
					reschedule_sooner = true;
					reschedule_thread();
				}
			}
		}
		
		/// <summary>
		/// Only the container and the external queue are set here. init_talritor_service must run
		/// before any other method, because it sets the logger and all paths.
		/// </summary>
		public TalritorServiceImpl(TalritorServiceContainer a_container)
		{
			this.container = a_container;
			externalDownloadsQueued = new System.Collections.Hashtable();
		}

		/// <summary>
		/// Stores the configuration and starts the first cycle on a new thread. The returned handle
		/// carries nothing, and the methods that take a handle do not read it.
		/// </summary>
		public TalritorServiceHandle init_talritor_service(String a_ad_dir_base_path, String a_playlist_dir_base_path, String a_temp_dir_base_path, String a_ad_server_url, String a_domain_id, String a_userSuppliedViewerID, int a_update_interval_sec, DownloaderComponent a_downloaderComponent, InternalLogger a_logger)
		{
			this.ad_dir_base_path = a_ad_dir_base_path;
			this.playlist_dir_base_path = a_playlist_dir_base_path;
			this.temp_dir_base_path = a_temp_dir_base_path;
			this.ad_server_url = a_ad_server_url;
			this.domain_id = a_domain_id;
			this.userSuppliedViewerID = a_userSuppliedViewerID;
			this.update_interval_sec = a_update_interval_sec;
			this.downloaderComponent = a_downloaderComponent;
			this.logger = a_logger;
			
			service_thread = new System.Threading.Thread(new System.Threading.ThreadStart(run));
			// A background thread does not keep the process alive at exit.
			service_thread.IsBackground = true;
			service_thread.Start();
			
			return new TalritorServiceHandle();
		}
		
		
		/// <summary>
		/// The format setters take effect on the next cycle, when find_needed_creatives builds a
		/// new extractor.
		/// </summary>
		public void set_preferred_video_format(player.VideoFileFormat a_vformat)
		{
			this.vformat = a_vformat;
		}
		public void set_preferred_audio_format(player.AudioFileFormat a_aformat)
		{
			this.aformat = a_aformat;
		}
		public void set_preferred_image_format(player.ImageFileFormat a_iformat)
		{
			this.iformat = a_iformat;
		}

		public void set_additional_playlist_parameters(AdditionalPlaylistParameters playlist_parameters)
		{
			this.playlistParameters = playlist_parameters;
		}
		
		/// <summary>
		/// True while any file handed to the external downloader has not yet been reported through
		/// downloadComplete.
		/// </summary>
		public bool getExternalDownloaderStatus()
		{
			return (externalDownloadsQueued.Count > 0);
		}
		
		/// <summary>
		/// Requests the domain playlist without a content id; any response counts as reachable.
		/// Only URI, IO and Web exceptions return false, and with WebRequest an HTTP error status
		/// arrives as a WebException. Other exceptions reach run's general catch.
		/// </summary>
		bool checkConnectivity()
		{
			logger.Debug("checking connectivity");
			String url = ad_server_url + "/dynamic_ad_playlist.xml?domain=" + domain_id; 
			try{
				System.Net.WebRequest request = null;
				System.Net.WebResponse response = null;
				request = System.Net.WebRequest.Create(url);
				request.UseDefaultCredentials = true;
				response = request.GetResponse();
				response.Close();
				request.Abort();
			}catch(UriFormatException e)
			{
				logger.Error("Bad request URL for ads for client "+ url, e);
				return false;
			}catch(System.IO.IOException e)
			{
				logger.Error("IO exception getting playlist from " + url, e);
				return false;
			}catch(System.Net.WebException e)
			{
				logger.Error("Web exception in getting response from " + url, e);
				return false;
			}
			return true;
		}

		
		/// <summary>
		/// Reads the first file that GetFiles returns from the content's live playlist directory. A
		/// missing directory gives "", an empty directory gives null, and an IOException gives
		/// whatever was read so far. Appending to the initial null acts like appending to an empty
		/// string. Each line gets "\n", so "a" and "b" come back as "a\nb\n".
		/// </summary>
		public String getPlaylist(String content_id)
		{
			String playlist_text = null;
			System.IO.DirectoryInfo playlist_content_dir = new System.IO.DirectoryInfo(playlist_dir_base_path+"/"+content_id);
			if(!playlist_content_dir.Exists) {
				logger.Debug("playlists folder for content id : " + content_id + " does not exists. It may be downloading the playlists. Please try after some time");
				playlist_text = "";
				return playlist_text;
			}
			System.IO.FileInfo[] playlist_file_list = playlist_content_dir.GetFiles();			
			if(playlist_file_list.Length > 0 && playlist_file_list[0] != null) {		
				System.IO.StreamReader reader = null;
				try
				{
					reader = new System.IO.StreamReader(playlist_file_list[0].FullName);
					while(!reader.EndOfStream)
					{
						playlist_text = playlist_text + reader.ReadLine() + "\n";
					}
					reader.Close();
				}catch(System.IO.IOException e)
				{
					logger.Error("Exception reading playlist file", e);
					if(reader != null) reader.Close();
				}
			}else{
				logger.Debug("Requested Adblock does not exists");
				return playlist_text;
			}
			return playlist_text;
		}

		/// <summary>
		/// Replaces the content list. When content was added, the new items should be fetched soon.
		/// </summary>
		public void set_content_list(TalritorServiceHandle handle, List<ContentInfo> a_contentItems, bool content_added) {
			this.contentItems = a_contentItems;
			if(content_added && this.service_thread != null) {
				// check if current service thread is running, if running make it as first priority
				if(this.service_thread.ThreadState == System.Threading.ThreadState.Background){
					this.reschedule_sooner = true;
					this.reschedule_thread();
				}else{
					// In any other state (sleeping, waiting or ended), the maps are cleared and
					// the thread is replaced, so a new cycle starts immediately with the new list.
					creatives_needed_map.Clear();
					new_creatives_map.Clear();
					resident_creatives_list.Clear();
					new_resident_creatives_list.Clear();
				
					try {
						service_thread.Abort();
					} catch (System.Threading.ThreadAbortException) {} 		
				
					service_thread = new System.Threading.Thread(new System.Threading.ThreadStart(run));
					service_thread.IsBackground = true;
					service_thread.Start();
				}
			}
		}
		
		/// <summary>
		/// Only sets the flag. The service thread stops at its next check, and download_ads also
		/// checks the flag on entry.
		/// </summary>
		public void pause_downloads(TalritorServiceHandle handle)
		{
			downloads_paused = true;
		}
		
		/// <summary>
		/// Called from a caller's thread. If the paused thread has already ended, reschedule_thread
		/// clears the maps, finds nothing to join and starts a new thread. If the thread is still
		/// alive, it returns and the cycle goes on.
		/// </summary>
		public void resume_downloads(TalritorServiceHandle handle)
		{
			downloads_paused = false;
			
			// If some download has happened, we want to reschedule immediately
			reschedule_sooner = true;
			reschedule_thread();
		}
		
		/// <summary>
		/// Aborts the service thread and leaves every flag and map as it is.
		/// </summary>
		public void shutdown(TalritorServiceHandle handle)
		{
			try {
				service_thread.Abort();
			} catch (System.Threading.ThreadAbortException) {} 		
		}

		/// <summary>
		/// Sends each notification stored by DatabaseManager as a GET to its tracker URL with
		/// "&amp;event_time" added, then saves any Set-Cookie. A record is deleted after a request
		/// that raises nothing. An IOException keeps the record for a later cycle. Any other
		/// exception deletes the record only when its message contains "404".
		/// </summary>
		private void process_notifications()
		{
			System.IO.DirectoryInfo dir_info = new System.IO.DirectoryInfo(ad_dir_base_path);
			// The notification database sits in the parent of the ad directory. The path is cut at
			// the last directory separator of the platform.
			String parent_dir = dir_info.FullName.Substring(0, dir_info.FullName.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
			DatabaseManager dbm = new DatabaseManager(parent_dir, logger);
			int attempting_request_count =1;
			String url ="";
			
			List<ServiceNotificationData> data_list = dbm.getAllNotificationRecords();
			if(data_list != null)
			{
				foreach(ServiceNotificationData data_item in data_list)
				{
					// A new RetryOperation is made per record, so errors are counted per
					// notification.
					RetryOperation notificationRetry = new RetryOperation("Sending notification to service:"+data_item.getTracker(), logger);
					DateTime event_time_stamp = data_item.getEventTime();
					// The time is formatted as stored, with a literal "T" and "Z" added by the
					// pattern.
					url = data_item.getTracker() + "&event_time="+event_time_stamp.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
					logger.Debug("Built notification URL: "+url);
					

					System.Net.WebRequest tracking_call_request = null;
					System.Net.WebResponse tracking_call_response = null;
					try {
						if(url != null && url != "") {
							tracking_call_request = System.Net.WebRequest.Create(url);
							List<string> cookies = container.getCookies(url);
							foreach(string cookie in cookies){
								logger.Debug("Setting cookie");
								tracking_call_request.Headers.Add("Cookie", cookie);
							}
							tracking_call_response = tracking_call_request.GetResponse();
							System.Net.WebHeaderCollection header = tracking_call_response.Headers;
							String new_cookie = header.Get("Set-Cookie");
							List<string> setCookieList = new List<string>();
							// When the response has no Set-Cookie, the list holds a single null,
							// and it is passed on as is.
							setCookieList.Add(new_cookie);
							container.saveCookies(setCookieList,url);
						}
						dbm.deleteNotificationRecord(data_item);
					}catch(System.IO.IOException e)
					{
						logger.Error("Exception on get with tracker, will retry:"+url, e);
						notificationRetry.retryableErrorOccured();
						continue;
					}catch(System.Exception e)
					{
						if(e.Message.IndexOf("404") > 0)	// hack to workaround HttpWebRequest throwing an exception for 404
						{
							dbm.deleteNotificationRecord(data_item);
						}
					}
					attempting_request_count++;
					// Both objects exist only when the request succeeded; on the exception paths,
					// response stays null.
					if(tracking_call_request != null && tracking_call_response != null)
					{
						tracking_call_request.Abort();
						tracking_call_response.Close();
					}
				}
			}
			logger.Debug("Process notification to service");
		}
		
		
		
		
		// reschedule  the  thread
		private void reschedule_thread()
		{
			// Called both from the service thread and from caller threads, with four outcomes. If
			// reschedule_sooner and external_downloads_completed are both set, the thread is
			// restarted now. A caller facing a live thread just returns. The service thread itself
			// sleeps. A caller facing an ended thread starts a new one.
			logger.Debug("reschedule thread");
			// The maps belong to the cycle under way: a caller's thread clears them only when the
			// service thread has ended or is aborted just below; a cycle that goes on keeps them.
			if(service_thread == System.Threading.Thread.CurrentThread || !service_thread.IsAlive || (reschedule_sooner && external_downloads_completed))
			{
				creatives_needed_map.Clear();
				new_creatives_map.Clear();
				resident_creatives_list.Clear();
				new_resident_creatives_list.Clear();
			}
			
			// On a caller's thread this value is computed but only the service thread sleeps on
			// it.
			int sleep_sec = 0;
			if(reschedule_sooner && external_downloads_completed)
			{
				// Both flags are reset before the abort, so the new cycle starts with a normal
				// schedule.
				external_downloads_completed = false;
				reschedule_sooner = false;
				try {
					service_thread.Abort();
				} catch (System.Threading.ThreadAbortException) {} 
				
				service_thread = new System.Threading.Thread(new System.Threading.ThreadStart(run));
				service_thread.IsBackground = true;
				service_thread.Start();
			}
			else
			{
				// A caller's thread never waits here: a live service thread goes on by itself and
				// sees the new flags, and only a finished one is joined and replaced below.
				if(service_thread != System.Threading.Thread.CurrentThread && service_thread.IsAlive) return;
				// With update_interval_sec = 300, a normal cycle waits 300 seconds, and one after
				// a failure or new content waits 60.
				if(reschedule_sooner)
				{
					sleep_sec = 60;
					reschedule_sooner = false;
				}
				else
				{
					sleep_sec = update_interval_sec;
				}
				
				
				// Only an ended thread gets here from a caller, so Join returns at once and a new
				// thread takes over.
				if(service_thread != System.Threading.Thread.CurrentThread)
				{
					logger.Debug("Waiting for previous thread to finish");
					service_thread.Join();
					logger.Debug("Previous thread finished");
					try {
						service_thread.Abort();
					} catch (System.Threading.ThreadAbortException) {}
					service_thread = new System.Threading.Thread(new System.Threading.ThreadStart(run));
					service_thread.IsBackground = true;
					service_thread.Start();
				}
				else
				{
					// Blocks the service thread, for example 60 * 1000 ms after a failure; run
					// then begins its next pass.
					System.Threading.Thread.Sleep(sleep_sec*1000);
				}				
			}
		}
		
		
		// service client periodically asking the client for the updated analytics play list and stores the
		// requested ad block in the corresponding content_id folder     
		private void get_playlists_for_client()
		{
			// Works on a copy, so set_content_list replacing the list does not change the items of
			// this pass.
			ContentInfo[] tempContentItems;
			if(contentItems != null) {
				tempContentItems = new ContentInfo[contentItems.Count];
				contentItems.CopyTo(tempContentItems);
			}else{   // need to update and handle the content id list if any one of the request client is returned null
				// With no content list there is nothing to fetch, so the next attempt is asked for
				// sooner.
				this.reschedule_sooner = true;
				this.reschedule_thread();
				return;
			}

			// Recreated empty on every cycle, so playlists from an earlier or failed cycle never
			// reach the swap in update_playlists.
			System.IO.DirectoryInfo temp_playlist_dir = new System.IO.DirectoryInfo(playlist_dir_base_path + "_temp");
			if(temp_playlist_dir.Exists) {
				temp_playlist_dir.Delete(true);
			}
			temp_playlist_dir.Create();

			for(int i = 0; i<tempContentItems.Length; i++) {
				// Each content gets "_temp/<content id>/ad_playlist.xml"; read_url_to_file creates
				// the content directory.
				System.IO.FileInfo playlist_local_file = new System.IO.FileInfo(playlist_dir_base_path +"_temp/"+tempContentItems[i].getContentId()+"/ad_playlist.xml");
				// The query carries the domain, the content id and midroll_order=1, followed by
				// the optional parameters below in this order. Values are appended as given,
				// without escaping.
				String url = ad_server_url+"/dynamic_ad_playlist.xml?domain="+domain_id+"&content_id="+tempContentItems[i].getContentId()+"&midroll_order=1";
				if(userSuppliedViewerID != "") {
					url = url + "&viewer_id="+userSuppliedViewerID;
				}

				// One "imu" parameter is added per banner type, so repeated regions are sent
				// repeatedly.
				if(companionBannerTypes != null) {
					foreach(player.CompanionBannerType banner_type in companionBannerTypes) {
						url += "&imu=" + banner_type.getRegion();
					}
				}

				if (tempContentItems[i].getPubchannel() != null) {
					url = url + "&pubchannel=" + tempContentItems[i].getPubchannel();
				}
				if(playlistParameters != null) {
					if(playlistParameters.getDemo() != null) {
						url = url + "&demo=" + playlistParameters.getDemo();
					}
					if(playlistParameters.getDevice_type() != null) {
						url = url + "&device_type=" + playlistParameters.getDevice_type();
					}
					if (playlistParameters.getCity() != null) {
						url = url + "&city=" + playlistParameters.getCity();
					}
					if (playlistParameters.getPostal_code() != null) {
						url = url + "&postal_code=" + playlistParameters.getPostal_code();
					}
					if (playlistParameters.getState_code() != null)
					{
						url = url + "&state_code=" + playlistParameters.getState_code();
					}
					if (playlistParameters.getCountry_code() != null)
					{
						url = url + "&country_code=" + playlistParameters.getCountry_code();
					}
				}
				logger.Debug("Getting creative from url:"+url);
				// The text path is used, so the body is written through a StreamWriter.
				read_url_to_file(url, playlist_local_file, false);
			}
		}
		
		
		// find the creatives needed by parsing the playlist
		private void find_needed_creatives()
		{
			// Parses every fetched playlist for ad media URLs and companion URLs. Each URL is
			// mapped to a path under the ad directory, built from the URL text starting at the
			// first "content". Content items with no "_temp" directory, such as those whose fetch
			// failed, are skipped.
			ContentInfo[] tempContentItems = new ContentInfo[contentItems.Count];
			contentItems.CopyTo(tempContentItems);
			for(int i = 0; i<tempContentItems.Length; i++) {
				System.IO.DirectoryInfo dir_obj = new System.IO.DirectoryInfo(playlist_dir_base_path+"_temp/"+tempContentItems[i].getContentId());
				System.IO.FileInfo[] fileInfo;
				if(dir_obj.Exists) {
					fileInfo = dir_obj.GetFiles();
				}else {
					continue;
				}
				
				// The extractor is built with the current preferred formats, so format changes
				// apply from the next cycle.
				ExtractCreativesSrcUrls urlExtractor = new ExtractCreativesSrcUrls(vformat, aformat, iformat, logger);
				foreach(System.IO.FileInfo currentFile in fileInfo) {
					List<string> playListInfo = urlExtractor.parsePlayListAds(currentFile.FullName);
					foreach(String url in playListInfo) {
						// For a URL ending in "/x/content/abc/v.mp4", the relative path is
						// "content/abc/v.mp4", which becomes "<ad dir>/content/abc/v.mp4". A URL
						// without "content" makes Substring throw, and that ends the cycle through
						// run's general catch.
						String relativePath = url.Substring(url.IndexOf("content"));
						System.IO.FileInfo localFile = new System.IO.FileInfo(ad_dir_base_path+"/"+relativePath);
						// FileInfo resolves ".." segments, so a relative part that climbs above
						// the ad directory fails this check and is skipped.
						if(!is_inside_ad_dir(localFile))
						{
							logger.Error("Creative path outside ad directory, skipping url:"+url);
							continue;
						}
						// The Contains check keeps the first URL for a path and avoids
						// Hashtable.Add throwing when several playlists share a creative.
						if(!creatives_needed_map.Contains(localFile.FullName))
						{
							creatives_needed_map.Add(localFile.FullName, url);
						}
					}

					// Companion URLs come as an array of lists and are mapped in the same way as
					// the ad media.
					List<string>[] playlistCompanionDisplayInfoList = urlExtractor.parsePlayListAdComponents(currentFile.FullName);
					foreach(List<string> playlistCompanionDisplayInfo in playlistCompanionDisplayInfoList) {
						foreach(String url in playlistCompanionDisplayInfo) {
							String relativePath = url.Substring(url.IndexOf("content"));
							System.IO.FileInfo localFile = new System.IO.FileInfo(ad_dir_base_path+"/"+relativePath);
							if(!is_inside_ad_dir(localFile))
							{
								logger.Error("Creative path outside ad directory, skipping url:"+url);
								continue;
							}
							if(!creatives_needed_map.Contains(localFile.FullName))
							{
								creatives_needed_map.Add(localFile.FullName, url);
							}
						}
					}
				}
			}
		}
		
		
		/// <summary>
		/// Compares full paths case-insensitively against the ad directory with a trailing
		/// separator. For example, base "/data/ads" becomes "/data/ads/", so "/data/ads2/x" is
		/// rejected while "/data/ads/content/x" is accepted.
		/// </summary>
		private bool is_inside_ad_dir(System.IO.FileInfo file)
		{
			String base_path = new System.IO.DirectoryInfo(ad_dir_base_path).FullName;
			if(!base_path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
			{
				base_path += System.IO.Path.DirectorySeparatorChar;
			}
			return file.FullName.StartsWith(base_path, StringComparison.OrdinalIgnoreCase);
		}
		
		// find the ads already downloaded
		private void get_downloaded_ads()
		{
			// The ad directory must exist, because GetFiles on a missing directory throws. Every
			// file at any depth is recorded by its full path.
			System.IO.DirectoryInfo ad_dir = new System.IO.DirectoryInfo(ad_dir_base_path);
			System.IO.FileInfo[] ad_files = ad_dir.GetFiles("*",System.IO.SearchOption.AllDirectories);
			
			foreach(System.IO.FileInfo file in ad_files)
			{
				resident_creatives_list.Add(file.FullName, "");
			}
			
			// After this copy and the removals below, only needed files that are not on disk
			// remain. For example, needed {A, B} with {B, C} on disk leaves {A}. Paths match only
			// when the strings are identical, and both sides come from FileInfo.FullName.
			foreach (System.Collections.DictionaryEntry entry in creatives_needed_map)
			{
				new_creatives_map.Add(entry.Key, entry.Value);
			}
			
			
			int count = resident_creatives_list.Keys.Count;
			System.Collections.ICollection keyCol = resident_creatives_list.Keys;
			String[] keyArray = new String[count];	// contains downloaded ads
			keyCol.CopyTo(keyArray, 0);
			
			for(int i=0;i<keyArray.Length; i++)
			{
				new_creatives_map.Remove(keyArray[i]);	
			}
		}
		
		// download the ads from the ad servers
		void download_ads()
		{
			if(downloads_paused)
				return;	// leave this function asap if downloads are supposed to be paused
			if(new_creatives_map.Count == 0)
			{
				logger.Debug("All the Ads are already downloaded");
			}
			else
			{
				// Keys and values are copied from the same unchanged Hashtable, whose two
				// collections enumerate in the same order. This means index i pairs a local path
				// with its URL.
				String[] keyArray = new String[new_creatives_map.Keys.Count]; 	
				new_creatives_map.Keys.CopyTo(keyArray, 0);
				String[] valueArray = new String[new_creatives_map.Values.Count]; // contains url to be downloaded
				new_creatives_map.Values.CopyTo(valueArray, 0);
				System.IO.FileInfo local_file = null;
				try
				{
					for(int count=0; count < keyArray.Length; count++)
						{
						// Space is checked before every file. Returning here also skips
						// notifyIfStorageLimitHit and the completion log.
						if(!container.diskSpaceAvailable())
							{
								logger.Debug("download_ads: no more space available, aborting further downloads");
								return;
							}
							

						// Keys are full paths from FileInfo.FullName, so the split is on the
						// platform's directory separator.
						String directory_path = keyArray[count].Substring(0, keyArray[count].LastIndexOf(System.IO.Path.DirectorySeparatorChar));
						String file_name = keyArray[count].Substring(keyArray[count].LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);

						System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(directory_path);
						// Create does nothing when the directory already exists.
						directory.Create();
						local_file = new System.IO.FileInfo(keyArray[count]);
						if(downloaderComponent != null)
						{
							// In external mode a path is handed off once and then tracked until
							// downloadComplete. Files are not read here, so they stay missing
							// until a later cycle sees them.
							if(!externalDownloadsQueued.ContainsKey(local_file.FullName))
							{
								logger.Debug("Queuing download to external downloader from url:"+valueArray[count]);
								downloaderComponent.initiateDownload(valueArray[count],local_file.FullName);
								externalDownloadsQueued.Add(local_file.FullName,valueArray[count]);
							}
						}
						else
						{
							logger.Debug("Getting creative from url:"+valueArray[count]);
							// An mms URL is only logged. Its file stays missing, so
							// update_playlists comments out the lines that name it.
							if(valueArray[count].StartsWith("mms://"))
							{
								logger.Debug(
									"mms format URI are not supported. Cannot download the file from url: " + valueArray[count]);
							}
							else
							{
								// The binary path downloads with WebClient.
								read_url_to_file(valueArray[count], local_file, true);
							}
						}
					}
				}catch(Exception e)
				{
					// Any exception leaves the loop, so the remaining files wait for a later
					// cycle. One retryable error is recorded on a new RetryOperation.
					RetryOperation fileDownloadRetryOperation;
					if(local_file != null)
					{
						fileDownloadRetryOperation = new RetryOperation("Error while downloading file:"+local_file.FullName, logger);
					}
					else
					{
						fileDownloadRetryOperation = new RetryOperation("Error while downloading file", logger);
					}
					fileDownloadRetryOperation.retryableErrorOccured();
				}
				// Runs after a finished or failed download loop, but not after the early return
				// for lack of space.
				container.notifyIfStorageLimitHit();
				if(downloaderComponent != null)
				{
					logger.Debug("All the ads are queued for external downloading");
				}
				else
				{
					logger.Debug("Download Complete");
				}
			}
		}
				
		/// <summary>
		/// Each pass of the RetryOperation loop first writes to a file in the temp directory named
		/// after local_file, then moves it onto local_file. binary_file selects
		/// WebClient.DownloadFile for creatives or WebRequest with a text body for playlists.
		/// Request cookies come from the container and Set-Cookie is saved back in both modes.
		/// </summary>
		void read_url_to_file(String page_url, System.IO.FileInfo local_file, bool binary_file) {
			logger.Debug("Entering read_url_to_file");
			RetryOperation fileRead = new RetryOperation("Reading file from URL:"+page_url, logger);
			while(fileRead.retry()) {
				logger.Debug("read url to file retry loop "+fileRead.getRetryCount());
				System.IO.FileInfo tempFile = new System.IO.FileInfo(temp_dir_base_path+"/"+local_file.Name);
				// Creating and closing the file leaves an empty temp file in place before each
				// attempt.
				System.IO.FileStream tempFileStream = tempFile.Create();
				tempFileStream.Close();
				
				if(binary_file) { // if the content_format is streaming_url
					try {
						webClient  = new System.Net.WebClient();
						List<string> cookies = container.getCookies(page_url);
						foreach(string cookie in cookies){
							logger.Debug("Setting cookie");
							webClient.Headers.Add("Cookie", cookie);
						}
						webClient.DownloadFile(page_url, tempFile.FullName);
						System.Net.WebHeaderCollection header = webClient.ResponseHeaders;
						String new_cookie = header.Get("Set-Cookie");
						List<string> setCookieList = new List<string>();
						setCookieList.Add(new_cookie);
						container.saveCookies(setCookieList,page_url);
					}catch(Exception e) {
						logger.Error("Error in downloading file from url:"+page_url, e);
						webClient.Dispose();
						// A failed download records a retryable error and starts the next pass of
						// the loop.
						fileRead.retryableErrorOccured();
						continue;
					}
					webClient.Dispose();
				}else {
					System.IO.DirectoryInfo temp_dir = new System.IO.DirectoryInfo(playlist_dir_base_path+"_temp");
					System.Net.WebRequest request = null;
					System.Net.WebResponse response = null;
					try{
						request = System.Net.WebRequest.Create(page_url);
					}catch(UriFormatException e) {
						logger.Error("Malformed url:"+page_url, e);
						continue;
					}
					try {
						List<string> cookies = container.getCookies(page_url);
						foreach(string cookie in cookies){
							logger.Debug("Setting cookie");
							request.Headers.Add("Cookie", cookie);
						}
						response = request.GetResponse();
					}catch(Exception e)
					{
						logger.Error("Exception reading from url:"+page_url);
						fileRead.retryableErrorOccured();
						continue;
					}
					System.Net.WebHeaderCollection header = response.Headers;

					String new_cookie = header.Get("Set-Cookie");
					List<string> setCookieList = new List<string>();
					setCookieList.Add(new_cookie);
					container.saveCookies(setCookieList,page_url);

					String text = "";
					try{
						// The whole body is read as text, which suits playlists but not binary
						// content.
						var receivestream = response.GetResponseStream();
						var reader = new System.IO.StreamReader(receivestream);
						text = reader.ReadToEnd();
					}catch(System.IO.IOException e) {
						logger.Error("Exception reading from url:"+page_url, e);
						response.Close();
						fileRead.retryableErrorOccured();
						continue;
					}
				
					try{
						System.IO.DirectoryInfo local_file_dir = local_file.Directory;
						local_file_dir.Create();
						// first copy the url content to the temp_file and then replace the temp_file with the content_id/temp_file 
						System.IO.StreamWriter writer = new System.IO.StreamWriter(tempFile.FullName);
						// WriteLine adds a line break after the body.
						writer.WriteLine(text);
						writer.Close();
					}catch(System.IO.IOException e) {
						logger.Debug("Exception writing to local file:"+tempFile.FullName, e);
						response.Close();
						continue;
					}
				
					response.Close();
					request.Abort();
				}
				try{
					// MoveTo does not overwrite an existing file. Playlist targets sit in the
					// freshly made "_temp" directory, and creatives are downloaded only when
					// missing. If the move fails anyway, the temp file is deleted.
					tempFile.MoveTo(local_file.FullName);
				}catch(Exception e) {
					logger.Error("Unable to move temp file " +tempFile.FullName + " to destination of " + local_file.FullName);
					tempFile.Delete();
				}
			}
		}
		
		// point the fetched playlists at the downloaded ads and swap them into the playlist directory
		public void update_playlists()
		{
			// Rewrites every fetched playlist in two passes against the needed creatives, then
			// swaps "_temp" into the live playlist path. The first pass adds lines that point at
			// downloaded files and comments out lines for missing ones. The second pass drops
			// whole ad blocks whose video creative in vformat is missing.
			String[] keyArray = new String[creatives_needed_map.Keys.Count];	// local paths of the needed ads
			creatives_needed_map.Keys.CopyTo(keyArray, 0);
			String[] valueArray = new String[creatives_needed_map.Values.Count];	// their urls
			creatives_needed_map.Values.CopyTo(valueArray, 0);
			
			ContentInfo[] tempContentItems = new ContentInfo[contentItems.Count];
			contentItems.CopyTo(tempContentItems);

			for(int i = 0; i<tempContentItems.Length; i++) {
				System.IO.DirectoryInfo dirObj = new System.IO.DirectoryInfo(playlist_dir_base_path+"_temp/"+tempContentItems[i].getContentId());
				if(dirObj.Exists) {
					// The file list is taken before temp.xml is created, so the loop never
					// processes its own scratch files.
					System.IO.FileInfo[] fileInfo =dirObj.GetFiles();
					foreach(System.IO.FileInfo file in fileInfo) {
						// Opening the file for writing and closing it again makes a locked
						// playlist fail here with an IOException.
						System.IO.FileStream writeCheckStream = file.OpenWrite();
						writeCheckStream.Close();
						System.IO.StreamWriter sw1 = new System.IO.StreamWriter(playlist_dir_base_path+"_temp/"+tempContentItems[i].getContentId()+"/temp.xml");
						System.IO.StreamReader sr1 = new System.IO.StreamReader(file.FullName);
						// Both arrays start with one slot per needed creative.
						String[] DownloadedFilesPath = new String[keyArray.Length];
						int[] nonDownloadAdNumbers = new int[keyArray.Length];
						int downLoadedFilesCount = 0;
						int nonDownloadFileCount = 0;
						int currentAdCount = 0;

                                                String download_url = "";
                                                String download_swf_url = "";
						String download_static_url = "";
						String download_companion_url = "";
						String download_online_url = "";
						
						// Once a "companionbanner" line is seen, it stays true for the rest of
						// this file.
						bool fixFlashCompanionAd = false;

						// First pass. Each playlist line is checked against every needed creative
						// by its file name (the text after the last separator). If the file exists
						// locally, the remote URL in the element is replaced by the local full
						// path and the tag is renamed with a "downloaded" suffix. If the file does
						// not exist, the line is wrapped in an XML comment so the player ignores
						// it.
						while(!sr1.EndOfStream)
						{
							String currentData = sr1.ReadLine();
							if(currentData.IndexOf("companionbanner") >= 0) {
								fixFlashCompanionAd = true;
							}
							// Counts ad blocks. The tag must appear after the first character, as
							// in indented XML.
							if(currentData.IndexOf("<ad>") > 0) {
								currentAdCount = currentAdCount + 1;
							}
							for(int j = 0; j < keyArray.Length; j++) {
								// check for the downloaded files and overwrite the path there
								System.IO.FileInfo creativeFile = new System.IO.FileInfo(keyArray[j]);
								// A line matches when it contains a creative's file name after its
								// first character. For example, the key ".../content/abc/v.mp4"
								// matches any such line holding "v.mp4".
								if(currentData.IndexOf(keyArray[j].Substring(keyArray[j].LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1)) > 0 && creativeFile.Exists) {	
									// if file exitst change its url to local destination for it to play locally
									String newValue = currentData;
									// For "<streaming_url>REMOTE</streaming_url>", this builds
									// "<downloaded_path>LOCAL</downloaded_path>". The tag grows by
									// two characters, but the start comes from newValue and the
									// length from currentData, so exactly the inner text is taken.
									// The built line is saved for "</urls>", and the original line
									// is still written.
									if(newValue.IndexOf("streaming") > 0) {
										newValue = newValue.Replace("streaming_url", "downloaded_path");
                                                                                download_url = newValue.Substring(newValue.IndexOf(">") + 1, currentData.LastIndexOf("<") - (currentData.IndexOf(">") + 1));
										newValue = newValue.Replace(download_url, creativeFile.FullName);
										DownloadedFilesPath[downLoadedFilesCount] = newValue;
										downLoadedFilesCount ++;
									}
                                                                        // Works in the same way, turning "flash_swf_url"
                                                                        // into "flash_swf_downloaded_path"; it is also
                                                                        // queued for "</urls>".
                                                                        if(newValue.IndexOf("flash_swf_url") > 0)
                                                                        {
										newValue = newValue.Replace("swf_url","swf_downloaded_path");
                                                                                download_swf_url = newValue.Substring(newValue.IndexOf(">") +1, currentData.LastIndexOf("<") - (currentData.IndexOf(">") + 1));
										newValue = newValue.Replace(download_swf_url, creativeFile.FullName);
										DownloadedFilesPath[downLoadedFilesCount] = newValue;
										downLoadedFilesCount++;
                                                                        }
									// Replace renames both the opening and the closing tag. After
									// a companion banner, the rewritten line goes before
									// "</companionbanner>"; otherwise it goes before "</urls>".
									if(newValue.IndexOf("online_creative") >=0 && fixFlashCompanionAd) {
										newValue = newValue.Replace("online_creative","online_creative_downloaded");
										download_url = newValue.Substring(newValue.IndexOf(">")+1, currentData.LastIndexOf("<") - (currentData.IndexOf(">") + 1));
										newValue = newValue.Replace(download_url, creativeFile.FullName);
										download_companion_url = newValue;
									}else if(newValue.IndexOf("online_creative") >=0) {
										newValue = newValue.Replace("online_creative","online_creative_downloaded");
										download_url = newValue.Substring(newValue.IndexOf(">")+1, currentData.LastIndexOf("<") - (currentData.IndexOf(">") + 1));
										newValue = newValue.Replace(download_url, creativeFile.FullName);
										download_online_url = newValue;
									}
									else if ((newValue.IndexOf("creative") > 0)) {
										newValue = newValue.Replace("creative", "creative_downloaded");
										download_url = newValue.Substring(newValue.IndexOf(">") + 1, currentData.LastIndexOf("<") - (currentData.IndexOf(">") + 1));
										newValue = newValue.Replace(download_url, creativeFile.FullName);
										download_static_url = newValue;
									}
									// if filename and format in the playlist data matches, take note of this
								}else if(currentData.IndexOf(keyArray[j].Substring(keyArray[j].LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1)) > 0 && currentData.IndexOf(vformat.ToString()) > 0 && !(creativeFile.Exists)) {
									// The 1-based ordinal of the current ad is stored here. The
									// second pass compares it with its own running count of "<ad>"
									// lines to decide which ad blocks to drop.
									if(nonDownloadFileCount == nonDownloadAdNumbers.Length) {
										Array.Resize(ref nonDownloadAdNumbers, nonDownloadFileCount + 1);
									}
									nonDownloadAdNumbers[nonDownloadFileCount] = currentAdCount;
									nonDownloadFileCount++;
									currentData = "<!--" + currentData + "-->";
								}else if(currentData.IndexOf(keyArray[j].Substring(keyArray[j].LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1)) > 0 && !(creativeFile.Exists)) {
									currentData = "<!--" + currentData + "-->";
								}
							}
							// The saved lines are written before the closing line, because the
							// current line is written last. Unlike the media lines, these two
							// values keep their last content across blocks.
							if(currentData.IndexOf("</companionbanner>") >= 0) {
								sw1.WriteLine(download_static_url);
								sw1.WriteLine(download_companion_url);
							}
							if(currentData.IndexOf("</urls>") >= 0) {
								for(int j = 0; j < downLoadedFilesCount; j++) {
									sw1.WriteLine(DownloadedFilesPath[j]);
								}
								sw1.WriteLine(download_online_url);
								// Reset after each "</urls>" so the next ad block starts with no
								// rewritten media lines.
								DownloadedFilesPath = new String[keyArray.Length];
								downLoadedFilesCount = 0;
								download_online_url = "";
							}
							if(currentData.IndexOf("</image_ad>") >= 0) {
								sw1.WriteLine(download_static_url);
							}
							// Written after any inserted lines, so those lines end up just before
							// the closing tag.
							sw1.WriteLine(currentData);
						}

						sw1.Close();
						sr1.Close();
						// only add one <ad></ad> part of the content file

						System.IO.FileInfo filteredFile = new System.IO.FileInfo(playlist_dir_base_path+"_temp/"+tempContentItems[i].getContentId()+"/temp11.xml");
						System.IO.FileStream filteredFileStream = filteredFile.OpenWrite();
						filteredFileStream.Close();
						System.IO.StreamWriter sw2 = new System.IO.StreamWriter(filteredFile.FullName);
						int countLocal = 0;
						bool ignoreIfInvalid = false;
						sr1 = new System.IO.StreamReader(playlist_dir_base_path+"_temp/"+tempContentItems[i].getContentId()+"/temp.xml");
						while(!sr1.EndOfStream)
						{
							String data = sr1.ReadLine();

							// Uses the same position rule as the first pass, so both passes count
							// the same ad blocks.
							if(data.IndexOf("<ad>") > 0) {
								countLocal = countLocal + 1;
								for(int j = 0; j < nonDownloadAdNumbers.Length; j++) {
									if(nonDownloadAdNumbers[j] == countLocal) {
										ignoreIfInvalid = true;
									}
								}
							}
							if(!ignoreIfInvalid) {
								sw2.WriteLine(data);
							}
							if(data.IndexOf("</ad>") > 0) {
								ignoreIfInvalid = false;
							}
						}
						sw2.Close();
						sr1.Close();
						
						// Moves the filtered file into the playlist's own name. The old content
						// becomes "_temp/temp1.xml", which is deleted next.
						filteredFile.Replace(playlist_dir_base_path+"_temp/"+tempContentItems[i].getContentId()+"/"+file.Name, playlist_dir_base_path+"_temp/temp1.xml");
						System.IO.FileInfo deleteExcessFile = new System.IO.FileInfo(playlist_dir_base_path+"_temp/temp1.xml");
						deleteExcessFile.Delete();

						deleteExcessFile = new System.IO.FileInfo(playlist_dir_base_path+"_temp/"+tempContentItems[i].getContentId()+"/temp.xml");
						deleteExcessFile.Delete();
					}
				}
			}
			
			// replace the old list for client playlist with the new list
			System.IO.DirectoryInfo SourceDir = new System.IO.DirectoryInfo(playlist_dir_base_path+"_temp");
			System.IO.DirectoryInfo DestDir = new System.IO.DirectoryInfo(playlist_dir_base_path);
			if(SourceDir.Exists) {
				bool saveAgain = true;
				while (saveAgain) {
					try{
						// Swap in the new playlists in three steps: move the live directory aside
						// to "_old", move "_temp" into the live path, then delete "_old". Readers
						// of getPlaylist therefore see either the old set or the new set. Each step
						// checks the disk first, so an "_old" left by an earlier run, a missing
						// live directory, or a step that an earlier attempt already took does not
						// make every attempt fail. An IOException, such as a content directory
						// held open, retries the swap every 5 seconds until it succeeds.
						if(System.IO.Directory.Exists(SourceDir.FullName)) {
							if(System.IO.Directory.Exists(playlist_dir_base_path+"_old")) {
								System.IO.Directory.Delete(playlist_dir_base_path+"_old", true);
							}
							if(System.IO.Directory.Exists(DestDir.FullName)) {
								System.IO.Directory.Move(DestDir.FullName, playlist_dir_base_path+"_old");
							}
							System.IO.Directory.Move(SourceDir.FullName, playlist_dir_base_path);
						}
						if(System.IO.Directory.Exists(playlist_dir_base_path+"_old")) {
							System.IO.Directory.Delete(playlist_dir_base_path+"_old", true);
						}
						saveAgain = false;
					}catch(System.IO.IOException e) {
						logger.Debug("Exception in saving the updated playlists "+e);
						logger.Debug("Either content id directories in the path "+DestDir.FullName+" or "+SourceDir.FullName+" is being opened");
						logger.Debug("Please close the directories");
						saveAgain = true;
						// The loop does not check downloads_paused, so a directory held open
						// stalls the cycle until it is released.
						System.Threading.Thread.Sleep(5000);
					}
				}
				logger.Debug("Updated the playlists");
			}
			
		}

				
		/// <summary>
		/// Lists every file under the ad directory after downloading and deletes each one whose
		/// full path is not in creatives_needed_map. When that map is empty, for example with an
		/// empty content list, every file under the ad directory is deleted.
		/// </summary>
		void delete_unneeded_ads()
		{
			System.IO.DirectoryInfo ad_dir = new System.IO.DirectoryInfo(ad_dir_base_path);
			System.IO.FileInfo[] ad_files = ad_dir.GetFiles("*",System.IO.SearchOption.AllDirectories);
			
			foreach(System.IO.FileInfo file in ad_files)
			{
				new_resident_creatives_list.Add(file.FullName, "");
			}
			
			foreach(String key in new_resident_creatives_list.Keys)
			{
				// Only files on disk are deleted; the hashtable being enumerated is not changed,
				// so the loop can go on.
				System.IO.FileInfo local_file = new System.IO.FileInfo(key);
				if(!creatives_needed_map.Contains(key))
				{
					local_file.Delete();
					logger.Debug("Deleted unneeded file:"+local_file.FullName);
				}
			}
		}
		
		
		/// <summary>
		/// Called by the external downloader for each finished file. Removing a path that is not
		/// queued does nothing. When the queue becomes empty, both flags are set, and
		/// reschedule_thread clears the maps, aborts the service thread and starts a new cycle at
		/// once, so the new files get into the playlists.
		/// </summary>
		public void downloadComplete(String localFilePath)
		{
			externalDownloadsQueued.Remove(localFilePath);
			if(externalDownloadsQueued.Count == 0)
			{
				logger.Debug("All external downloads finished, rescheduling thread soon");
				reschedule_sooner = true;
				external_downloads_completed = true;
				reschedule_thread();
			}
			
		}
		
		
		/// <summary>
		/// Read on each playlist fetch, so a change applies from the next cycle; null sends no
		/// "imu" parameters.
		/// </summary>
		public void setCompanionBannerTypes(List<player.CompanionBannerType> companionBannerTypes) {
			this.companionBannerTypes = companionBannerTypes;
		}
		}
}
