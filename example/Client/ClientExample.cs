// The short example of the 003 ad client library: a minimal container and player that print each
// call made on them, one content, the first sync with the ad server, one pre-roll, then shutdown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using client;
using client.player;

namespace ClientExample
{
	/// <summary>
	/// The host side that the client library calls back. Each callback prints its name. It offers
	/// one content and prefers WMV video, and returns null for audio and image formats, the
	/// downloader and the logger.
	/// </summary>
	public class ExampleContainer : TalriTorAmsClientContainer
	{
		/// <summary>
		/// Id "c1" is the content whose synced play list Main waits for under playlists/c1.
		/// </summary>
		public ContentInfo m_oContent = new ContentInfo("c1");
		/// <summary>
		/// Starts unset; handle_ad_block_finished sets it, and Main waits on it after asking for
		/// the pre-roll.
		/// </summary>
		public ManualResetEvent m_oFinished = new ManualResetEvent(false);

		public void handle_ad_block_finished(ContentInfo content, AdBlockType adBlockType)
		{
			Console.WriteLine("container: handle_ad_block_finished " + content.getContentId() + " " + adBlockType);
			m_oFinished.Set();
		}
		public List<ContentInfo> get_content_list() { Console.WriteLine("container: get_content_list"); return new List<ContentInfo> { m_oContent }; }
		public VideoFileFormat[] getPreferredVideoFormats() { Console.WriteLine("container: getPreferredVideoFormats"); return new VideoFileFormat[] { VideoFileFormat.WMV }; }
		public AudioFileFormat[] getPreferredAudioFormats() { Console.WriteLine("container: getPreferredAudioFormats"); return null; }
		public ImageFileFormat[] getPreferredImageFormats() { Console.WriteLine("container: getPreferredImageFormats"); return null; }
		/// <summary>
		/// Each call builds a new player bound to the container it is given.
		/// </summary>
		public PlayerComponent getPlayerComponent(PlayerContainer playerContainer) { Console.WriteLine("container: getPlayerComponent"); return new ExamplePlayer(playerContainer); }
		public DownloaderComponent getDownloaderComponent(DownloaderContainer downloaderContainer) { Console.WriteLine("container: getDownloaderComponent"); return null; }
		public LoggerComponent getLoggerComponent() { Console.WriteLine("container: getLoggerComponent"); return null; }
		public void storageLimitExceeded() { Console.WriteLine("container: storageLimitExceeded"); }
	}

	/// Plays nothing: reports a ten second video, reaches each timeline event, then finishes.
	public class ExamplePlayer : PlayerComponent
	{
		private PlayerContainer m_oContainer;
		/// <summary>
		/// Empty until setTimelineEvents, so a playback started before that reaches no events.
		/// </summary>
		private TimelineEvent[] m_aEvents = new TimelineEvent[0];

		public ExamplePlayer(PlayerContainer oContainer) { m_oContainer = oContainer; }

		public Status setVideoFile(string videoFilePath, string videoMimeType, int videoWidth, string videoRegion, int videoHeight, string videoClickId, DrmInfo drmInfo)
		{
			Console.WriteLine("player: setVideoFile " + videoFilePath + " " + videoMimeType + " " + videoWidth + "x" + videoHeight);
			return Status.PLAYER_STATUS_OK;
		}
		public Status setDisallowedFeatures(PlaybackFeatures[] disallowedFeatures) { Console.WriteLine("player: setDisallowedFeatures " + string.Join(",", disallowedFeatures)); return Status.PLAYER_STATUS_OK; }
		public Status playVideoFile()
		{
			Console.WriteLine("player: playVideoFile");
			// The callbacks run on a new thread after a 100 ms pause, not on the caller's thread.
			// playVideoFile itself returns OK at once.
			new Thread(delegate()
			{
				Thread.Sleep(100);
				// Reports a 10000 ms length, then fires every stored event back to back with no
				// delay, then playbackFinished.
				m_oContainer.videoFilePlaybackLengthMilliseconds(10000);
				foreach (TimelineEvent oEvent in m_aEvents)
				{
					m_oContainer.timelineEventOccured(oEvent);
				}
				m_oContainer.playbackFinished();
			}).Start();
			return Status.PLAYER_STATUS_OK;
		}
		public Status brandingReady() { Console.WriteLine("player: brandingReady"); return Status.PLAYER_STATUS_OK; }
		public Status showImage(string imgFilePath, ImagePosition imgRegion) { Console.WriteLine("player: showImage " + imgFilePath); return Status.PLAYER_STATUS_OK; }
		public Status clearImage(ImagePosition imgRegion) { Console.WriteLine("player: clearImage"); return Status.PLAYER_STATUS_OK; }
		public Status clearAllImages() { Console.WriteLine("player: clearAllImages"); return Status.PLAYER_STATUS_OK; }
		public Status setTimelineEvents(TimelineEvent[] events)
		{
			Console.WriteLine("player: setTimelineEvents " + events.Length);
			// Keeps the array as given; the next playVideoFile walks it.
			m_aEvents = events;
			return Status.PLAYER_STATUS_OK;
		}
		public VideoFileFormat[] getSupportedVideoFormats() { Console.WriteLine("player: getSupportedVideoFormats"); return new VideoFileFormat[] { VideoFileFormat.WMV }; }
		public bool isInFullScreenMode() { Console.WriteLine("player: isInFullScreenMode"); return true; }
		public Status showCompanionBanner(string bannerFilePath, string bannerMimeType, CompanionBannerInfo bannerInfo) { Console.WriteLine("player: showCompanionBanner " + bannerFilePath); return Status.PLAYER_STATUS_OK; }
		public Status clearAllCompanionBanners() { Console.WriteLine("player: clearAllCompanionBanners"); return Status.PLAYER_STATUS_OK; }
		public Status showTextAds(TextInfo textData) { Console.WriteLine("player: showTextAds"); return Status.PLAYER_STATUS_OK; }
		public Status clearTextAds() { Console.WriteLine("player: clearTextAds"); return Status.PLAYER_STATUS_OK; }
	}

	public class Program
	{
		public static int Main(string[] args)
		{
			// Without an argument, the ad server is taken to be on the local machine at port 8090.
			string sAdServerUrl = args.Length > 0 ? args[0] : "http://127.0.0.1:8090";
			// A new folder under the temp path for each run, named by a GUID in "N" form (32 hex
			// digits), so runs do not share storage.
			string sStorage = Path.Combine(Path.GetTempPath(), "client-example-" + Guid.NewGuid().ToString("N"));
			ExampleContainer oContainer = new ExampleContainer();
			TalriTorAmsClientComponent oClient = TalriTorClient.getTalriTorAMSClientComponent(oContainer);
			Console.WriteLine("init_client " + sStorage + ": " + oClient.init_client(sStorage, 50, sAdServerUrl, "example", "viewer1"));

			// The first sync ends by moving the rewritten play list into playlists/c1.
			string sPlayList = Path.Combine(sStorage, "playlists", "c1", "ad_playlist.xml");
			// Polls every 100 ms, at most 300 times (about 30 seconds), and stops as soon as the
			// file exists.
			for (int i = 0; i < 300 && !File.Exists(sPlayList); i++)
			{
				Thread.Sleep(100);
			}
			// Still no play list after the polling: the client is shut down and the exit code is
			// 1.
			if (!File.Exists(sPlayList))
			{
				Console.WriteLine("no play list from " + sAdServerUrl);
				oClient.shutdown();
				return 1;
			}
			Console.WriteLine("play list synced: " + sPlayList);

			oClient.handle_ad_block(oContainer.m_oContent, AdBlockType.PREROLL_BLOCK, 0);
			// A timeout after 30 s gives false here, but the result is ignored, so the run goes on
			// to print the beacons either way.
			oContainer.m_oFinished.WaitOne(30000);
			// The cast throws InvalidCastException unless the component also implements
			// TalritorServiceContainer.
			foreach (ServiceNotificationData oData in ((TalritorServiceContainer)oClient).getAllNotificationRecords())
			{
				Console.WriteLine("beacon stored: " + oData.getTracker());
			}
			oClient.shutdown();
			// The exit code is 0 whether or not the pre-roll finished.
			return 0;
		}
	}
}
