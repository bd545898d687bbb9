namespace client {
	using System;
	using System.Collections.Generic;
	using client.player;

	/// Notifications to be supplied by the client when the corresponding action has been performed on the client
	public enum NotificationType {
		/// <summary>
		/// Values are explicit, starting at 1, so stored or transmitted numbers stay stable if
		/// members are reordered.
		/// </summary>
		BEACON_NOTIFICATION = 1,
		CLICK_NOTIFICATION = 2,
		THIRD_PARTY_TRACKER = 3,
		BANNER_IMPRESSION = 4
	}

	/// Interface that must be provided by the client as a callback to AMS for logging
	public interface LoggerComponent {
		void Fatal(string logMsg, Exception e);
		void Error(string logMsg, Exception e);
		void Warn(string logMsg, Exception e);
		void Info(string logMsg, Exception e);
		void Debug(string logMsg, Exception e);
	}

	namespace player {
		/// Interface that must be provided by the client as a callback to the Talritor Player
		public interface PlayerContainer {
			/// <summary>
			/// Called by the player when a timeline event set through setTimelineEvents is reached.
			/// </summary>
			void timelineEventOccured(client.player.TimelineEvent t_event);
			void clickEventOccured(string eventId);
			void videoFilePlaybackLengthMilliseconds(int playbackLengthMS);
			/// <summary>
			/// Offset is in milliseconds from the start of the current video file.
			/// </summary>
			void playbackStopped(int stopTimeOffsetMS);
			void playbackFinished();
			void switchScreenMode(bool isFullScreenMode);
		}
	}

	/// Interface that must be supplied by the client as a callback to the download component
	public interface DownloaderContainer {
		void downloadComplete(string localFilePath);
	}

	/// Interface that must be supplied by the client as a callback to AMS
	public interface TalriTorAmsClientContainer {
		/// <summary>
		/// Called once per ad block so the client can resume or end content playback for that block
		/// type.
		/// </summary>
		void handle_ad_block_finished(client.ContentInfo content, AdBlockType adBlockType);
		List<client.ContentInfo> get_content_list();
		client.player.VideoFileFormat[] getPreferredVideoFormats();
		client.player.AudioFileFormat[] getPreferredAudioFormats();
		client.player.ImageFileFormat[] getPreferredImageFormats();
		/// <summary>
		/// The player receives this container so it can report timeline, click and stop events
		/// back.
		/// </summary>
		client.player.PlayerComponent getPlayerComponent(PlayerContainer playerContainer);
		DownloaderComponent getDownloaderComponent(DownloaderContainer downloaderContainer);
		LoggerComponent getLoggerComponent();
		/// <summary>
		/// Raised when stored ads reach the configured storage limit.
		/// </summary>
		void storageLimitExceeded();
	}

	/// Talritor service's interface for downloader component
	public interface DownloaderComponent {
		/// <summary>
		/// Returns whether the download was started; completion arrives later through
		/// DownloaderContainer.downloadComplete.
		/// </summary>
		bool initiateDownload(string sourceUrl, string localFilePath);
	}

	/// Talritor service's callback interface to the client
	public interface TalritorServiceContainer {
		List<ServiceNotificationData> getAllNotificationRecords();
		void deleteNotificationRecord(ServiceNotificationData data);
		void saveCookies(List<string> cookieStrings, string sourceUrl);
		List<string> getCookies(string url);
		bool diskSpaceAvailable();
		void notifyIfStorageLimitHit();
	}

	/// Talritor service's interface
	public interface TalritorServiceComponent {
		/// <summary>
		/// The returned handle must be passed to the per-service calls below, such as
		/// set_content_list and shutdown.
		/// </summary>
		TalritorServiceHandle init_talritor_service(
			String ad_dir_base_path, 
		    String playlist_dir_base_path, 
		    String temp_dir_base_path,
		    String ad_server_url, 
		    String domain_id, 
		    String userSuppliedViewerID, 
		    int update_interval_sec, 
		    DownloaderComponent a_downloaderComponent,
		    InternalLogger logger);
		string getPlaylist(string content_id);
		/// <summary>
		/// new_content_added tells the service whether the list grew, rather than only changed.
		/// </summary>
		void set_content_list(TalritorServiceHandle handle, List<ContentInfo> content_ids, bool new_content_added);
		void pause_downloads(TalritorServiceHandle handle);
		void resume_downloads(TalritorServiceHandle handle);
		void shutdown(TalritorServiceHandle handle);
		void set_preferred_video_format(client.player.VideoFileFormat vformat);
		void set_preferred_audio_format(client.player.AudioFileFormat aformat);
		void set_preferred_image_format(client.player.ImageFileFormat iformat);
	}

	/// common client interface
	public interface TalriTorAmsClientComponent {
		/// <summary>
		/// storage_max_megabytes is a size in megabytes, not bytes.
		/// </summary>
		bool init_client(
			String storage_dir_path, 
			Int32 storage_max_megabytes, 
			String ad_server_url, 
			String domain_id, 
			String viewer_id);
		void content_downloading(ContentInfo content);
		void content_deleted(ContentInfo content);
		/// <summary>
		/// midroll_number only selects among mid-roll breaks; other block types carry it unused
		/// here.
		/// </summary>
		void handle_ad_block(ContentInfo content, AdBlockType adBlockType, Int32 midroll_number);
		void pause_downloads();
		void resume_downloads();
		void shutdown();
		/// <summary>
		/// Returns a string, so a caller can read a value back in the same call.
		/// </summary>
		string setProperty(string key, string value);
		string getProperty(string key);
		void setPlaybackFeaturesDisallowedDuringAds(List<PlaybackFeatures> features);
		void set_additional_playlist_parameters(AdditionalPlaylistParameters playlist_parameters);
		List<ClickInfo> getClickHistory();
		void processClick(ClickInfo info);
		void deleteClickInfo(ClickInfo info);
		/// <summary>
		/// unit_test_playlist_file lets a playlist be built from a local file instead of the
		/// server.
		/// </summary>
		List<client.player.PlayListItem> build_dynamic_playlist(ContentInfo content, AdBlockType ad_block_type, Int32 midroll_number, String unit_test_playlist_file);
	}

	namespace player {
		/// Talritor player's interface which is used by PlaylistComponent
		public interface PlayerComponent {
			/// <summary>
			/// Width and height are in pixels; drmInfo describes protection for the file.
			/// </summary>
			Status setVideoFile(string videoFilePath, string videoMimeType,Int32 videoWidth,string videoRegion,
				Int32 videoHeight, string videoClickId, DrmInfo drmInfo);
			Status setDisallowedFeatures(PlaybackFeatures[] disallowedFeatures);
			Status playVideoFile();
			/// <summary>
			/// Signals that branding content is ready to be shown.
			/// </summary>
			Status brandingReady();
			Status showImage(string imgFilePath, ImagePosition imgRegion);
			Status clearImage(ImagePosition imgRegion);
			Status clearAllImages();
			Status setTimelineEvents(TimelineEvent[] events);
			client.player.VideoFileFormat[] getSupportedVideoFormats();
			bool isInFullScreenMode();
			Status showCompanionBanner(string bannerFilePath, string bannerMimeType, CompanionBannerInfo bannerInfo);
			Status clearAllCompanionBanners();
			Status showTextAds(TextInfo textData);
			Status clearTextAds();
		}

		/// Talritor playlist's interface which is used by AMS
		public interface PlayListComponent {
			bool initialize(client.player.PlayerComponent playerComponent);
			/// <summary>
			/// blockType tells the playlist which ad break the items belong to.
			/// </summary>
			void playlistPlay(List<client.player.PlayListItem> list, AdBlockType blockType);
			client.player.VideoFileFormat[] getSupportedVideoFormats();
			PlayerContainer getPlayerContainer();
		}

		/// Handles click notifications from PlaylistComponent
		public interface PlayListContainer {
			void playlistFinished();
			/// <summary>
			/// currentItem and the offset let the client resume from where the ad stopped.
			/// </summary>
			void playlistStopped(client.player.PlayListItem currentItem, Int32 stopTimeOffsetMS);
			void beacon(string tracker, client.player.BeaconType beacon);
			void thirdPartyTracker(string tracker);
			void clickInfo(client.InternalClickInfo info);
			void sendImpression(string impressionTracker);
		}
	}
}
