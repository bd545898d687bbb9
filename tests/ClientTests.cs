/*
 * xUnit tests that drive the ad client end to end against a local HTTP ad server and a fake
 * container and player. Start registers fixture play lists on TestAdServer, creates the client
 * through its factory and calls init_client, after which the client's service thread requests play
 * lists and creatives from that server. Tests poll with WaitFor or WaitSynced for the synced play
 * list file, or wait on the container's finish event when a block plays through TestPlayer.
 * TestPlayer calls back into the client on its own thread, as a real player would. The server's
 * gate lets a test hold requests until it has set up pauses, settings or folders. Dispose shuts
 * the client down, closes the server and deletes the per-test storage folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using client;
using client.player;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test gets its own instance, so every test has a fresh server, container and storage
    /// folder, and Dispose cleans up after it.
    /// </summary>
    public class ClientTests : IDisposable
    {
        /// <summary>
        /// Folder of fixture play lists next to the test binary; Start and Build read play list
        /// files from here by name.
        /// </summary>
        private static readonly string s_sData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        /// <summary>
        /// A new folder name for each instance, so tests never see each other's database, ads or
        /// play lists.
        /// </summary>
        private readonly string m_sStorage = Path.Combine(Path.GetTempPath(), "client-tests-" + Guid.NewGuid().ToString("N"));
        private readonly TestAdServer m_oServer = new TestAdServer();
        private readonly TestContainer m_oContainer = new TestContainer();
        /// <summary>
        /// Null until Start runs; tests that only parse or build objects never set it, and Dispose
        /// skips the shutdown then.
        /// </summary>
        private ClientImpl m_oClient;

        /// <summary>
        /// Order matters: the client is shut down before the server closes and before the folder it
        /// writes into is deleted.
        /// </summary>
        public void Dispose()
        {
            if (m_oClient != null)
            {
                // Stops the client's service thread so it does not keep writing into the folder
                // deleted below.
                m_oClient.shutdown();
            }
            // Closing the listener makes the server's Serve loop leave its blocking GetContext and
            // end.
            m_oServer.Dispose();
            try
            {
                // Recursive delete of the whole storage tree.
                Directory.Delete(m_sStorage, true);
            }
            catch (IOException)
            {
            }
        }

        // C4: an ad play list read into its items.
        [Fact]
        public void ParseXmlStringReadsItemsAndEndMarker()
        {
            // WMV is the wanted format, and the list of disallowed playback features is empty.
            XmlPlayListParser parser = new XmlPlayListParser(VideoFileFormat.WMV, new List<PlaybackFeatures>());
            // Parses the fixture text directly, with no client and no storage involved.
            List<PlayListItem> items = parser.parseXmlString(File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", "playlist.xml")));

            // Two ads plus the end-of-set marker that closes the list, which is checked on
            // items[2] below.
            Assert.Equal(3, items.Count);
            PlayListItem first = items[0];
            Assert.Equal(PlayListItem.PlayListItemType.VideoPlayListItem, first.getItemType());
            Assert.Equal(AdBlockType.PREROLL_BLOCK, first.getSlot());
            Assert.Equal(1, first.getAdgroup());
            Assert.Equal("ads/content/a1.wmv", first.getVideoFileInfo().getVideoFilePath());
            Assert.Equal(320, first.getVideoFileInfo().getVideoWidth());
            Assert.True(first.getVideoFileInfo().getVideoClickInfo().getNotification_only());
            Assert.Equal(new List<string> { "http://127.0.0.1/beacon?id=1&pct=100" }, first.getBeacons().getBeacons(BeaconType.BEACON_100));
            Assert.Equal("Title one", first.getTextAdInfo()[0].getTitle());
            Assert.Equal("http://127.0.0.1/text?id=1", first.getTextAdInfo()[0].getClickInfo().getClick_url());
            Assert.Equal(new List<string> { "cars" }, first.getCategory());
            Assert.Equal(AdBlockType.MIDROLL_BLOCK, items[1].getSlot());
            Assert.Equal(2, items[1].getAdgroup());
            Assert.Equal(PlayListItem.PlayListItemType.EndOfFullSetItem, items[2].getItemType());
        }

        // C1: init_client makes the storage folders and the database and starts the service thread.
        [Fact]
        public void InitClientMakesStorageAndStartsTheSync()
        {
            // One content, c1, whose play list is served from sync.xml; a limit argument of 100.
            Start("sync.xml", 100, "c1");

            // init_client must create all four subfolders under the storage root before it
            // returns, since they are checked at once with no wait.
            foreach (string sFolder in new string[] { "ads", "playlists", "temp", "saved" })
            {
                Assert.True(Directory.Exists(Path.Combine(m_sStorage, sFolder)), sFolder);
            }
            Assert.True(File.Exists(Path.Combine(m_sStorage, "ycdata.db")));
            // The player is only made when the client asks the container for it through
            // getPlayerComponent, so a non-null value shows init_client asked.
            Assert.NotNull(m_oContainer.m_oPlayer);
            // The first request carries only the domain and no content_id, so the test server
            // answers it with an empty body.
            WaitFor(() => m_oServer.Requests().Contains("/dynamic_ad_playlist.xml?domain=d1"));
        }

        // C2: one sync fetches the content's play list, downloads its creative and rewrites the
        // play list to the downloaded file.
        [Fact]
        public void SyncFetchesThePlayListDownloadsTheCreativeAndRewritesItsPath()
        {
            Start("sync.xml", 100, "c1");
            // Returns once the rewritten play list exists in the live playlists folder.
            string sPlayList = WaitSynced("c1");

            string sCreative = Path.Combine(m_sStorage, "ads", "content", "a1.wmv");
            // The stored creative must be byte for byte what the server holds for that path.
            Assert.Equal(m_oServer.m_oFiles["/content/a1.wmv"], File.ReadAllBytes(sCreative));
            // The path written into the play list is the full path of the downloaded file.
            Assert.Contains(">" + new FileInfo(sCreative).FullName + "</wmv_downloaded_path>", File.ReadAllText(sPlayList));
            // Shows the query the client builds for a content: domain, content id, midroll order
            // and viewer id, in that order.
            Assert.Contains("/dynamic_ad_playlist.xml?domain=d1&content_id=c1&midroll_order=1&viewer_id=v1", m_oServer.Requests());
        }

        // C3: a pre-roll played through the caller's player, with its beacons stored.
        [Fact]
        public void HandleAdBlockPlaysThePrerollAndStoresItsBeacons()
        {
            Start("sync.xml", 100, "c1");
            WaitSynced("c1");

            // Midroll number 0 for a pre-roll block.
            m_oClient.handle_ad_block(m_oContainer.m_oContents[0], AdBlockType.PREROLL_BLOCK, 0);

            // handle_ad_block returns before playback ends; the container's finish event is set
            // from TestPlayer's thread when playback finishes, so the test waits up to 10 s.
            Assert.True(m_oContainer.m_oFinished.WaitOne(10000));
            Assert.Equal("c1 PREROLL_BLOCK", m_oContainer.m_sFinished);
            string sCreative = new FileInfo(Path.Combine(m_sStorage, "ads", "content", "a1.wmv")).FullName;
            // setTimelineEvents comes after playVideoFile because the client sends the events only
            // once TestPlayer reports the video length from its own thread.
            Assert.Equal(new string[] { "setVideoFile " + sCreative + " 320x240", "playVideoFile", "setTimelineEvents 3" }, m_oContainer.m_oPlayer.m_oCalls.ToArray());
            // is_offline=true is added while www.google.com can't be reached, as here.
            List<string> oTrackers = m_oClient.getAllNotificationRecords().Select(oData => oData.getTracker().Replace("&is_offline=true", "")).ToList();
            // Ordinal order puts "100" after "0" and before "25", which is why the expected list
            // below runs 0, 100, 25, 50, 75.
            oTrackers.Sort(StringComparer.Ordinal);
            // One stored beacon for each of the five percentages, all on this server's beacon
            // path.
            Assert.Equal(new string[] { "0", "100", "25", "50", "75" }.Select(sPercent => m_oServer.Url + "/beacon?id=1&pct=" + sPercent), oTrackers);
        }

        // A content with no play list (the empty id finds none) ends its block on the client's thread.
        [Fact]
        public void HandleAdBlockWithoutAPlayListEndsTheBlock()
        {
            // No content ids, so Start reads no fixture and the null play list name is never used.
            Start(null, 100);

            // The content is not in the container's list and no play list exists for it, so
            // nothing is played.
            m_oClient.handle_ad_block(new ContentInfo(""), AdBlockType.PREROLL_BLOCK, 0);

            Assert.True(m_oContainer.m_oFinished.WaitOne(10000));
            // The empty content id leaves the finish string starting with a space.
            Assert.Equal(" PREROLL_BLOCK", m_oContainer.m_sFinished);
        }

        // C4: each block takes the items of its own slot and adgroup, in playorder.
        [Fact]
        public void BuildDynamicPlaylistGivesEachBlockItsItemsInPlayorder()
        {
            // Build reads the play list straight from the data folder, so no sync is needed, only
            // a started client.
            Start(null, 100);

            Assert.Equal(new string[] { "pre1.wmv", "pre2.wmv" }, Build("blocks.xml", AdBlockType.PREROLL_BLOCK, 0));
            // Midroll block 2 gets only the adgroup 2 items of the midroll slot.
            Assert.Equal(new string[] { "mid2a.wmv", "mid2b.wmv" }, Build("blocks.xml", AdBlockType.MIDROLL_BLOCK, 2));
            Assert.Equal(new string[] { "post.wmv" }, Build("blocks.xml", AdBlockType.POSTROLL_BLOCK, 0));
        }

        [Fact]
        public void BuildDynamicPlaylistKeepsASequencedAdForItsOwnPlayorder()
        {
            Start(null, 100);

            // The expected order shows the sequenced ad coming after the other ad of the block.
            Assert.Equal(new string[] { "first.wmv", "story.wmv" }, Build("sequence.xml", AdBlockType.PREROLL_BLOCK, 0));
        }

        [Fact]
        public void BuildDynamicPlaylistLeavesOutAnAdOfACategoryAlreadyInTheBlock()
        {
            Start(null, 100);

            // The expected list shows one car ad kept and a food ad after it, a second car ad
            // being left out.
            Assert.Equal(new string[] { "car1.wmv", "food.wmv" }, Build("categories.xml", AdBlockType.PREROLL_BLOCK, 0));
        }

        // A play list that is not well-formed gives no list, so the block ends, and the content's
        // play list is read again for its next block.
        [Fact]
        public void BuildDynamicPlaylistOfAMalformedPlayListGivesNoList()
        {
            Start(null, 100);
            string sMalformed = Path.Combine(m_sStorage, "malformed.xml");
            // An unclosed element, so the XML cannot be parsed.
            File.WriteAllText(sMalformed, "<ads><ad>");
            ContentInfo oContent = new ContentInfo("c1");

            // The same content is used for both calls; the null on the first does not stop the
            // second from reading a different file and giving the two pre-roll items of
            // blocks.xml.
            Assert.Null(m_oClient.build_dynamic_playlist(oContent, AdBlockType.PREROLL_BLOCK, 0, sMalformed));
            Assert.Equal(2, m_oClient.build_dynamic_playlist(oContent, AdBlockType.PREROLL_BLOCK, 0, Path.Combine(s_sData, "blocks.xml")).Count);
        }

        // A timed image's on and off times (in seconds) and a third-party tracker go to the player
        // with the beacons, in milliseconds, once it reports the length.
        [Fact]
        public void PlayFileSendsTheTimedImageAndTrackerEventsWithTheBeacons()
        {
            RecordingPlayer oPlayer = new RecordingPlayer();
            // PlayTimedImage has already called play, so the player holds the video but has no
            // events yet.
            PlayFile oPlayFile = PlayTimedImage(oPlayer);

            // The length report is what makes PlayFile send its timeline events.
            oPlayFile.videoFilePlaybackLengthMilliseconds(4000);

            // Image on at 1 s and off at 1 + 2 = 3 s give 1000 and 3000; the tracker offset gives
            // 500; the beacon offsets 1000, 2000 and 3000 match 25, 50 and 75 percent of the 4000
            // ms length.
            Assert.Equal(new int[] { 1000, 3000, 500, 1000, 2000, 3000 }, oPlayer.m_aEvents.Select(oEvent => oEvent.getEventOffsetMS()).ToArray());
        }

        // A timed image with no ad name and no click is shown when its time comes.
        [Fact]
        public void PlayFileShowsATimedImageWithoutAnId()
        {
            RecordingPlayer oPlayer = new RecordingPlayer();
            PlayFile oPlayFile = PlayTimedImage(oPlayer);

            // The event at offset 1000 is the image's on time, so the image is shown with its file
            // path as given.
            oPlayFile.timelineEventOccured(new TimelineEvent(0, 1000));

            Assert.Equal(new List<string> { "showImage image.gif" }, oPlayer.m_oCalls);
        }

        /// <summary>
        /// Builds a PlayFile holding one video item with a timed image and a third-party tracker,
        /// and plays it on the given player.
        /// </summary>
        private PlayFile PlayTimedImage(RecordingPlayer oPlayer)
        {
            // A client that is never initialised is enough here; it is only passed in to the play
            // list.
            PlayListImpl oPlayList = new PlayListImpl(new ClientImpl(m_oContainer), new InternalLogger(m_oContainer));
            // Must come before getPlayerContainer, which is cast to PlayFile below.
            oPlayList.initialize(oPlayer);
            PlayListItem oItem = new PlayListItem();
            oItem.setVideoFileInfo(new VideoFileInfo());
            oItem.getVideoFileInfo().setVideoFilePath("a1.wmv");
            // An empty Beacons object, so no beacon has an address of its own.
            oItem.setBeacons(new Beacons());
            ImageInfo oImage = new ImageInfo();
            oImage.setImageFilePath("image.gif");
            // On at 1 s for 2 s; these seconds turn into the 1000 and 3000 ms offsets checked
            // above.
            oImage.setImageOnSec(1);
            oImage.setImageDurationSec(2);
            // A default position, only so the item carries one.
            oImage.setPosition(new ImagePosition());
            oItem.setImageFileInfo(oImage);
            ThirdPartyTracker oTracker = new ThirdPartyTracker();
            // 500 ms offset, which shows up unchanged among the timeline events.
            oTracker.setTimeOffsetMs(500);
            oTracker.setTracker(m_oServer.Url + "/tracker");
            oItem.setThirdPartyTrackers(new List<ThirdPartyTracker> { oTracker });
            PlayFile oPlayFile = (PlayFile)oPlayList.getPlayerContainer();
            // play must report success before the test drives the player's callbacks by hand.
            Assert.True(oPlayFile.play(oItem));
            return oPlayFile;
        }

        /// A player that only records the calls made on it and the timeline events it is given.
        private class RecordingPlayer : PlayerComponent
        {
            /// <summary>
            /// Only showImage is recorded.
            /// </summary>
            public List<string> m_oCalls = new List<string>();
            /// <summary>
            /// Null until setTimelineEvents is called; the timed-image test reads it after the
            /// length report.
            /// </summary>
            public TimelineEvent[] m_aEvents;

            public Status setVideoFile(string videoFilePath, string videoMimeType, int videoWidth, string videoRegion, int videoHeight, string videoClickId, DrmInfo drmInfo) { return Status.PLAYER_STATUS_OK; }
            public Status playVideoFile() { return Status.PLAYER_STATUS_OK; }
            public Status setTimelineEvents(TimelineEvent[] events) { m_aEvents = events; return Status.PLAYER_STATUS_OK; }
            public Status setDisallowedFeatures(PlaybackFeatures[] disallowedFeatures) { return Status.PLAYER_STATUS_OK; }
            public Status brandingReady() { return Status.PLAYER_STATUS_OK; }
            public Status showImage(string imgFilePath, ImagePosition imgRegion) { m_oCalls.Add("showImage " + imgFilePath); return Status.PLAYER_STATUS_OK; }
            public Status clearImage(ImagePosition imgRegion) { return Status.PLAYER_STATUS_OK; }
            public Status clearAllImages() { return Status.PLAYER_STATUS_OK; }
            public VideoFileFormat[] getSupportedVideoFormats() { return new VideoFileFormat[] { VideoFileFormat.WMV }; }
            public bool isInFullScreenMode() { return false; }
            public Status showCompanionBanner(string bannerFilePath, string bannerMimeType, CompanionBannerInfo bannerInfo) { return Status.PLAYER_STATUS_OK; }
            public Status clearAllCompanionBanners() { return Status.PLAYER_STATUS_OK; }
            public Status showTextAds(TextInfo textData) { return Status.PLAYER_STATUS_OK; }
            public Status clearTextAds() { return Status.PLAYER_STATUS_OK; }
        }

        // The rewrite points a companion banner at its downloaded file and comments out a creative
        // that was not downloaded.
        [Fact]
        public void SyncRewritesBannersToTheirFilesAndDropsUndownloadedCreatives()
        {
            // The rewrite.xml fixture is served for c1; its banner b1.gif is among the server's
            // files, while m1.wmv is not, so that creative cannot be downloaded.
            Start("rewrite.xml", 100, "c1");
            WaitSynced("c1");

            // A null file name makes the client use the synced play list of the content.
            List<PlayListItem> oItems = m_oClient.build_dynamic_playlist(m_oContainer.m_oContents[0], AdBlockType.PREROLL_BLOCK, 0, null);

            Assert.Equal(2, oItems.Count);
            // The banner now points at the full path of its downloaded copy.
            Assert.Equal(new FileInfo(Path.Combine(m_sStorage, "ads", "content", "b1.gif")).FullName, oItems[0].getCompanionBanners()[0].getCreative());
            Assert.Equal("MEDRECT", oItems[0].getCompanionBanners()[0].getBannerType().getRegion());
            // The second item is still in the list, but its video part is gone.
            Assert.Null(oItems[1].getVideoFileInfo());
            Assert.False(File.Exists(Path.Combine(m_sStorage, "ads", "content", "m1.wmv")));
        }

        // C5: a click on the playing ad goes into the click history, which can be replayed and
        // emptied.
        [Fact]
        public void ClickDuringTheAdIsKeptInTheHistory()
        {
            Start("sync.xml", 100, "c1");
            WaitSynced("c1");
            // TestPlayer clicks this id after all timeline events and before it reports playback
            // finished.
            m_oContainer.m_oPlayer.m_sClickId = "video";

            m_oClient.handle_ad_block(m_oContainer.m_oContents[0], AdBlockType.PREROLL_BLOCK, 0);

            Assert.True(m_oContainer.m_oFinished.WaitOne(10000));
            // Read after the block finished, so the click has been stored by then.
            List<ClickInfo> oHistory = m_oClient.getClickHistory();
            Assert.Single(oHistory);
            // The logged click address carries the viewer id that init_client was given.
            Assert.True(m_oContainer.Logged("Launch browser for click url " + m_oServer.Url + "/click?id=1&viewer_id=v1"));
            // Replays the stored click by its record, then deletes that record.
            m_oClient.processClick(oHistory[0]);
            m_oClient.deleteClickInfo(oHistory[0]);
            Assert.Empty(m_oClient.getClickHistory());
        }

        [Fact]
        public void ClickHistoryIsTrimmedToMaxClickHistoryLength()
        {
            Start(null, 100);
            // setProperty returns the value it replaces, so the default limit was 10.
            Assert.Equal("10", m_oClient.setProperty("MAX_CLICK_HISTORY_LENGTH", "2"));

            foreach (string sName in new string[] { "one", "two", "three" })
            {
                InternalClickInfo oInfo = new InternalClickInfo();
                oInfo.setClick_url("http://127.0.0.1:1/click?ad=" + sName);
                oInfo.setDisplay_url(sName);
                // Each call adds a click to the history.
                m_oClient.clickInfo(oInfo);
            }

            // With a limit of 2 the oldest click, "one", is dropped and order is kept oldest
            // first.
            Assert.Equal(new string[] { "two", "three" }, m_oClient.getClickHistory().Select(oInfo => oInfo.getDisplay_url()).ToArray());
        }

        // C6: a cookie that the ad server sets goes with the later requests to it.
        [Fact]
        public void CookieSetByTheAdServerIsSentWithLaterRequests()
        {
            // The server adds this Set-Cookie header only to play list responses.
            m_oServer.m_sSetCookie = "session=abc";
            Start("sync.xml", 100, "c1");
            WaitSynced("c1");

            // The server records the Cookie header after the path, so the later creative request
            // shows that the cookie was sent.
            Assert.Contains("/content/a1.wmv session=abc", m_oServer.Requests());
            // A different path on the same host gets the same cookie.
            Assert.Equal(new List<string> { "session=abc" }, m_oClient.getCookies(m_oServer.Url + "/beacon?id=1"));
        }

        [Fact]
        public void CookiesGoOnlyToTheirDomainAndPath()
        {
            Start(null, 100);
            // Cookie limited to paths under /ads on its host.
            m_oClient.saveCookies(new List<string> { "a=1; path=/ads" }, "http://ads.example.com/ads/list");
            // Cookie set for the parent domain from another of its hosts.
            m_oClient.saveCookies(new List<string> { "b=2; domain=.example.com" }, "http://www.example.com/");

            // Both match; the list gives the path cookie first.
            Assert.Equal(new List<string> { "a=1", "b=2" }, m_oClient.getCookies("http://ads.example.com/ads/x?q=1"));
            // Outside /ads, so only the domain cookie applies.
            Assert.Equal(new List<string> { "b=2" }, m_oClient.getCookies("http://ads.example.com/other"));
            // Another host under the same parent domain gets only the domain cookie.
            Assert.Equal(new List<string> { "b=2" }, m_oClient.getCookies("http://img.example.com/ads/x"));
            // A different domain gets neither.
            Assert.Empty(m_oClient.getCookies("http://example.org/ads/x"));
        }

        [Fact]
        public void ExpiredCookiesAreDropped()
        {
            Start(null, 100);
            // An expiry already in the past.
            m_oClient.saveCookies(new List<string> { "old=1; expires=Thu, 01 Jan 2009 00:00:00 GMT" }, "http://ads.example.com/");
            m_oClient.saveCookies(new List<string> { "new=2; expires=Fri, 01 Jan 2100 00:00:00 GMT" }, "http://ads.example.com/");
            // No expiry at all, kept like the future one.
            m_oClient.saveCookies(new List<string> { "session=3" }, "http://ads.example.com/");

            // The expired cookie is left out; the other two are returned in the order they were
            // saved.
            Assert.Equal(new List<string> { "new=2", "session=3" }, m_oClient.getCookies("http://ads.example.com/x"));
        }

        // A cookie of a host goes to that host and its subdomains, not to a host whose name merely
        // ends with it.
        [Fact]
        public void CookieOfAHostIsNotSentToAnotherHostEndingWithItsName()
        {
            Start(null, 100);
            m_oClient.saveCookies(new List<string> { "a=1" }, "http://example.com/");

            // The host that set it gets it back for another path.
            Assert.Equal(new List<string> { "a=1" }, m_oClient.getCookies("http://example.com/x"));
            // A host whose name only ends with the same text is not a subdomain and gets nothing.
            Assert.Empty(m_oClient.getCookies("http://badexample.com/x"));
        }

        // A value with '=' in it, an expires with no space after the ';', a stored cookie with no
        // expiry and the expiry's text form.
        [Fact]
        public void CookieValuesAndExpiriesAreKeptAsWritten()
        {
            Start(null, 100);
            // Run as a task with a 5 s wait so the test fails rather than hangs if parsing the
            // expires without a space never returns.
            Assert.True(Task.Run(() => m_oClient.saveCookies(new List<string> { "a=YQ==;expires=Fri, 01 Jan 2100 00:00:00 GMT" }, "http://ads.example.com/")).Wait(5000));
            // Writes a row with a null expiry straight into the client's database, past the cookie
            // parser.
            new DatabaseManager(m_sStorage, new InternalLogger(m_oContainer)).insertCookie("INSERT INTO cookies (tindex, name, value, domain, path, expires_ms) VALUES (NULL, 's', '1', 'ads.example.com', '/', NULL);");

            // The value keeps its trailing '=' characters, and the row with no expiry is still
            // returned.
            Assert.Equal(new List<string> { "a=YQ==", "s=1" }, m_oClient.getCookies("http://ads.example.com/x"));
            // Formatting a UTC time gives the day name, day, month, year, time and GMT form used
            // in the saved cookie.
            Assert.Equal("Fri, 01 Jan 2100 00:00:00 GMT", CookieUtils.formatExpires(new DateTime(2100, 1, 1, 0, 0, 0, DateTimeKind.Utc)));
        }

        // Each click keeps its own image, and a click id with no row launches nothing.
        [Fact]
        public void ClicksKeepTheirOwnImages()
        {
            Start(null, 100);
            foreach (string sName in new string[] { "one", "two" })
            {
                string sImage = Path.Combine(m_sStorage, sName + ".png");
                // Each image file holds its own name, so reading it back shows which file a click
                // points at.
                File.WriteAllText(sImage, sName);
                InternalClickInfo oInfo = new InternalClickInfo();
                oInfo.setClick_url("http://127.0.0.1:1/click?ad=" + sName);
                oInfo.setImage_file_path(sImage);
                m_oClient.clickInfo(oInfo);
            }

            // Both clicks still point at their own files, in the order they were added.
            Assert.Equal(new string[] { "one", "two" }, m_oClient.getClickHistory().Select(oInfo => File.ReadAllText(oInfo.getImage_file_path())).ToArray());
            ClickInfo oMissing = new ClickInfo();
            oMissing.setClick_id(99);
            // No assertion follows; the test only needs this call to return without an exception.
            m_oClient.processClick(oMissing);
        }

        // A stored notification is read back with the time of its event.
        [Fact]
        public void NotificationRecordsKeepTheirEventTime()
        {
            Start(null, 100);
            // Waits until the service thread has logged a reschedule before storing the beacon.
            WaitFor(() => m_oContainer.Logged("reschedule thread"));
            m_oClient.beacon(m_oServer.Url + "/beacon?id=1", BeaconType.BEACON_0);
            // Taken right after the beacon is stored.
            DateTime oStored = DateTime.Now;
            // Over one second passes before reading, so a time set when the record is read back
            // would be later than oStored.
            Thread.Sleep(1100);

            // The read-back time is not later than the moment just after storing.
            Assert.True(m_oClient.getAllNotificationRecords()[0].getEventTime() <= oStored);
        }

        // An ad with two overlay images keeps both.
        [Fact]
        public void ParseXmlStringKeepsEveryImageOfAnAd()
        {
            XmlPlayListParser parser = new XmlPlayListParser(VideoFileFormat.WMV, new List<PlaybackFeatures>());
            // One pre-roll ad in adgroup 1 with two image_ad entries under its customizations.
            List<PlayListItem> items = parser.parseXmlString("<playlist><ads><ad><slot adgroup=\"1\" playorder=\"1\">PREROLL</slot><customizations><image_ads>"
                + "<image_ad><ad_name>i1</ad_name><creative_downloaded>i1.png</creative_downloaded></image_ad>"
                + "<image_ad><ad_name>i2</ad_name><creative_downloaded>i2.png</creative_downloaded></image_ad>"
                + "</image_ads></customizations></ad></ads></playlist>");

            // Both images are kept, in document order.
            Assert.Equal(new string[] { "i1.png", "i2.png" }, items[0].getImageCustomizations().Select(oImage => oImage.getImageFilePath()).ToArray());
        }

        // C7: the settings and the targeting parameters go into the play list request.
        [Fact]
        public void SettingsAndTargetingGoIntoThePlayListRequest()
        {
            // Holds every server request so the settings below are in place before the first
            // sync's requests are answered and recorded.
            m_oServer.m_oGate.Reset();
            Start("sync.xml", 100, "c1");
            m_oContainer.m_oContents[0].setPubchannel("news");
            // Null because the property had no value before.
            Assert.Null(m_oClient.setProperty("COMPANION_BANNER_FORMATS", "MEDRECT,SKY"));
            AdditionalPlaylistParameters oParameters = new AdditionalPlaylistParameters();
            oParameters.setCity("Paris");
            oParameters.setCountry_code("FR");
            m_oClient.set_additional_playlist_parameters(oParameters);
            // Releases the held requests.
            m_oServer.m_oGate.Set();

            WaitSynced("c1");
            // After the base query come one imu entry per banner format, then the pub channel and
            // the two targeting parameters.
            Assert.Contains("/dynamic_ad_playlist.xml?domain=d1&content_id=c1&midroll_order=1&viewer_id=v1&imu=MEDRECT&imu=SKY&pubchannel=news&city=Paris&country_code=FR", m_oServer.Requests());
            // getProperty returns the text exactly as set.
            Assert.Equal("MEDRECT,SKY", m_oClient.getProperty("COMPANION_BANNER_FORMATS"));
        }

        // C8: a paused service fetches nothing; resume starts it again and never blocks the caller.
        [Fact]
        public void PausedSyncFetchesNothingUntilResumed()
        {
            // Holds requests until the pause is in place.
            m_oServer.m_oGate.Reset();
            Start("sync.xml", 100, "c1");
            m_oClient.pause_downloads();
            m_oServer.m_oGate.Set();
            // The gate is open, so the held first request is now recorded.
            WaitFor(() => m_oServer.Requests().Count > 0);
            // Gives a running sync time to make more requests, which would show up below.
            Thread.Sleep(500);
            // Only the domain-only first request arrives; no content play list is asked for while
            // paused.
            Assert.Equal(new List<string> { "/dynamic_ad_playlist.xml?domain=d1" }, m_oServer.Requests());

            // A task with a 5 s wait checks that resume_downloads returns instead of blocking.
            Assert.True(Task.Run(() => m_oClient.resume_downloads()).Wait(5000));
            WaitSynced("c1");
            // A second resume, after the sync has finished, must return just as quickly.
            Assert.True(Task.Run(() => m_oClient.resume_downloads()).Wait(5000));
        }

        [Fact]
        public void NewContentIsSyncedAtOnceAndStoredBeaconsAreSent()
        {
            Start("sync.xml", 100, "c1");
            WaitSynced("c1");
            // Waits for the service thread's reschedule log before adding a stored beacon.
            WaitFor(() => m_oContainer.Logged("reschedule thread"));
            // Short extra wait after the reschedule log.
            Thread.Sleep(300);
            m_oClient.beacon(m_oServer.Url + "/beacon?id=9", BeaconType.BEACON_0);
            // c2 is served the same play list text as c1.
            m_oServer.m_oPlayLists["c2"] = m_oServer.m_oPlayLists["c1"];

            // Announcing new content starts a sync for it.
            m_oClient.content_downloading(new ContentInfo("c2"));

            WaitSynced("c2");
            // The stored beacon is sent to the server with an event_time parameter added.
            Assert.Contains(m_oServer.Requests(), sRequest => sRequest.StartsWith("/beacon?id=9&") && sRequest.Contains("&event_time="));
            // Once sent, no notification record is left.
            Assert.Empty(m_oClient.getAllNotificationRecords());
        }

        [Fact]
        public void StorageLimitEvictsAnAdAndTellsTheContainer()
        {
            foreach (string sName in new string[] { "s1", "s2", "s3" })
            {
                // Three creatives of 600 KiB each, 1800 KiB together, replacing the small default
                // bytes for those paths.
                m_oServer.m_oFiles["/content/" + sName + ".wmv"] = new byte[600 * 1024];
            }
            // A limit argument of 1 against the 100 the other tests use.
            Start("storage.xml", 1, "c1");
            WaitSynced("c1");

            Assert.True(m_oContainer.m_bStorageLimitExceeded);
            // Counts files under ads and all its subfolders; one of the three creatives is gone.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(m_sStorage, "ads"), "*", SearchOption.AllDirectories).Length);
        }

        // The ads least recently used go first; with none left the usage check ends.
        [Fact]
        public void StorageLimitEvictsTheLeastRecentlyUsedAdsFirst()
        {
            string sAds = Path.Combine(m_sStorage, "ads");
            Directory.CreateDirectory(sAds);
            Directory.CreateDirectory(Path.Combine(m_sStorage, "saved"));
            // A 1000-byte file in saved, counted in the usage but not among the ads that can be
            // removed.
            File.WriteAllBytes(Path.Combine(m_sStorage, "saved", "img0.gif"), new byte[1000]);
            // Access hours for f0 to f4; f1 (hour 1) is least recently used, then f3 (hour 2).
            int[] aHours = { 3, 1, 5, 2, 4 };
            for (int i = 0; i < aHours.Length; i++)
            {
                string sFile = Path.Combine(sAds, "f" + i + ".wmv");
                File.WriteAllBytes(sFile, new byte[100]);
                File.SetLastAccessTime(sFile, new DateTime(2020, 1, 1).AddHours(aHours[i]));
            }
            DirSpaceUsage oUsage = new DirSpaceUsage(m_sStorage, sAds, new InternalLogger(m_oContainer));
            // 1000 bytes in saved plus five ads of 100 bytes gives 1500.
            Assert.Equal(1500, oUsage.getSpaceUsage());
            // Must run before deleteLruAdComponent, which removes the ads it found, oldest access
            // first.
            oUsage.findLruAdComponents();

            // Removes f1, 1500 - 100 = 1400; the next call removes f3, leaving 1300.
            Assert.Equal(1400, oUsage.deleteLruAdComponent());
            Assert.Equal(1300, oUsage.deleteLruAdComponent());
            // The three most recently used ads are left.
            Assert.Equal(new string[] { "f0.wmv", "f2.wmv", "f4.wmv" }, Directory.GetFiles(sAds).Select(Path.GetFileName).OrderBy(sName => sName).ToArray());

            // Starts a client on the same storage folder with a limit argument of 1.
            Start(null, 1);
            // 2 MiB in saved, which cannot be freed by deleting ads.
            File.WriteAllBytes(Path.Combine(m_sStorage, "saved", "img.gif"), new byte[2 * 1024 * 1024]);
            // Run as a task with a 5 s wait so a check that never ends fails the test instead of
            // hanging it.
            Task<bool> oCheck = Task.Run(() => m_oClient.diskSpaceAvailable());
            Assert.True(oCheck.Wait(5000));
            // Still over the limit after the ads are used up, so no space is reported.
            Assert.False(oCheck.Result);
        }

        // A playlists_old folder and no live folder, as a stop between the swap's moves leaves them.
        [Fact]
        public void SyncSwapsThePlayListsInAfterAnUnfinishedSwap()
        {
            m_oServer.m_oGate.Reset();
            // The gate keeps the first sync from finishing before the folders are moved.
            Start("sync.xml", 100, "c1");
            // Moves the live folder aside while requests are held.
            Directory.Move(Path.Combine(m_sStorage, "playlists"), Path.Combine(m_sStorage, "playlists_old"));
            m_oServer.m_oGate.Set();

            WaitSynced("c1");
            // The leftover old folder must be removed once the sync has swapped the new play lists
            // in.
            WaitFor(() => !Directory.Exists(Path.Combine(m_sStorage, "playlists_old")));
        }

        // A resume while a sync downloads leaves that sync's play list and creative in place.
        [Fact]
        public void ResumeDuringASyncKeepsItsCreatives()
        {
            // A second server whose gate holds the creative download while the test resumes.
            using (TestAdServer oSlow = new TestAdServer())
            {
                oSlow.m_oGate.Reset();
                m_oServer.m_oGate.Reset();
                Start("sync.xml", 100, "c1");
                // Points the play list's creative at the second server, so only the download is
                // held, not the play list fetch.
                m_oServer.m_oPlayLists["c1"] = m_oServer.m_oPlayLists["c1"].Replace(m_oServer.Url + "/content", oSlow.Url + "/content");
                m_oServer.m_oGate.Set();
                // The log line shows the download has started and is now waiting on the held
                // server.
                WaitFor(() => m_oContainer.Logged("Getting creative from url:" + oSlow.Url + "/content/a1.wmv"));

                Assert.True(Task.Run(() => m_oClient.resume_downloads()).Wait(5000));
                // Releases the creative download after the resume has returned.
                oSlow.m_oGate.Set();

                string sPlayList = WaitSynced("c1");
                // Gives any clean-up started by the resume time to run before the checks.
                Thread.Sleep(500);
                Assert.True(File.Exists(Path.Combine(m_sStorage, "ads", "content", "a1.wmv")));
                // The live play list still carries a downloaded path.
                Assert.Contains("</wmv_downloaded_path>", File.ReadAllText(sPlayList));
            }
        }

        // The rewrite drops each ad whose video was not downloaded, and rewrites a creative that
        // several ads share in each of them.
        [Fact]
        public void SyncDropsEachAdWhoseVideoWasNotDownloaded()
        {
            Start("undownloaded.xml", 100, "c1");
            string sText = File.ReadAllText(WaitSynced("c1"));

            Assert.Contains(">" + new FileInfo(Path.Combine(m_sStorage, "ads", "content", "a1.wmv")).FullName + "</wmv_downloaded_path>", sText);
            // The undownloaded creatives' names are gone from the rewritten text.
            Assert.DoesNotContain("m1.WMV", sText);
            Assert.DoesNotContain("m2.WMV", sText);
        }

        [Fact]
        public void SyncRewritesACreativeSharedByTwoAdsInBoth()
        {
            Start("repeated.xml", 100, "c1");
            string sText = File.ReadAllText(WaitSynced("c1"));

            // Splitting on the closing tag gives one more piece than there are tags, so 3 pieces
            // means two rewritten paths.
            Assert.Equal(3, sText.Split(new string[] { "</wmv_downloaded_path>" }, StringSplitOptions.None).Length);
        }

        /// <summary>
        /// Must run before the client's service thread starts, since that thread reads the content
        /// list and the play lists set up here.
        /// </summary>
        private void Start(string sPlayList, int nMaxMegabytes, params string[] aContentIds)
        {
            // With no content ids the loop does nothing, which is why a null play list name is
            // accepted.
            foreach (string sContentId in aContentIds)
            {
                m_oContainer.m_oContents.Add(new ContentInfo(sContentId));
                // Replaces {port} in the fixture with this server's port, so addresses in the
                // fixture reach this test's server.
                m_oServer.m_oPlayLists[sContentId] = File.ReadAllText(Path.Combine(s_sData, sPlayList)).Replace("{port}", m_oServer.m_nPort.ToString());
            }
            // The cast to ClientImpl fails if the factory returns another type.
            m_oClient = (ClientImpl)TalriTorClient.getTalriTorAMSClientComponent(m_oContainer);
            // d1 and v1 appear in the requests as the domain and viewer_id values.
            Assert.True(m_oClient.init_client(m_sStorage, nMaxMegabytes, m_oServer.Url, "d1", "v1"));
        }

        /// <summary>
        /// Builds the given block from a fixture file and returns the video file path of each item
        /// in list order.
        /// </summary>
        private string[] Build(string sPlayList, AdBlockType eType, int nMidroll)
        {
            // A new content id for each call, so no two builds share a content.
            ContentInfo oContent = new ContentInfo(Guid.NewGuid().ToString());
            return m_oClient.build_dynamic_playlist(oContent, eType, nMidroll, Path.Combine(s_sData, sPlayList)).Select(oItem => oItem.getVideoFileInfo().getVideoFilePath()).ToArray();
        }

        /// <summary>
        /// Waits for the rewritten play list of a content in the live folder and returns its path.
        /// </summary>
        private string WaitSynced(string sContentId)
        {
            string sPlayList = Path.Combine(m_sStorage, "playlists", sContentId, "ad_playlist.xml");
            WaitFor(() => File.Exists(sPlayList));
            return sPlayList;
        }

        /// <summary>
        /// Polls up to 500 times at 20 ms, about 10 s, then asserts once more so a timeout fails
        /// with the condition still false.
        /// </summary>
        private static void WaitFor(Func<bool> fCondition)
        {
            for (int i = 0; i < 500 && !fCondition(); i++)
            {
                Thread.Sleep(20);
            }
            Assert.True(fCondition());
        }
    }

    /// The ad server of the tests, on 127.0.0.1: play lists by content id, files by path, an empty
    /// 200 for the rest; it keeps each request's path, query and cookie.
    public class TestAdServer : IDisposable
    {
        /// <summary>
        /// Found by binding a TCP listener to port 0 on loopback and reading the port given; the
        /// listener is stopped again before HttpListener takes it.
        /// </summary>
        public int m_nPort;
        /// <summary>
        /// Play list text by content id, looked up from the request's content_id query parameter.
        /// </summary>
        public Dictionary<string, string> m_oPlayLists = new Dictionary<string, string>();
        /// <summary>
        /// Files by absolute path, with the query ignored; tests may add or replace entries before
        /// Start.
        /// </summary>
        public Dictionary<string, byte[]> m_oFiles = new Dictionary<string, byte[]> { { "/content/a1.wmv", new byte[] { 1, 2, 3 } }, { "/content/b1.gif", new byte[] { 4, 5 } } };
        /// <summary>
        /// When set, sent as Set-Cookie on play list responses only.
        /// </summary>
        public string m_sSetCookie;
        /// <summary>
        /// Starts open; Reset makes Serve hold each accepted request before it is recorded or
        /// answered, until Set.
        /// </summary>
        public ManualResetEvent m_oGate = new ManualResetEvent(true);
        /// <summary>
        /// Guarded by a lock because Serve adds to it on its own thread while tests read it.
        /// </summary>
        private List<string> m_oRequests = new List<string>();
        private HttpListener m_oListener = new HttpListener();

        public TestAdServer()
        {
            TcpListener oFree = new TcpListener(IPAddress.Loopback, 0);
            oFree.Start();
            m_nPort = ((IPEndPoint)oFree.LocalEndpoint).Port;
            oFree.Stop();
            // The prefix must end with a slash for HttpListener to accept it.
            m_oListener.Prefixes.Add(Url + "/");
            m_oListener.Start();
            // A background thread, so a server left running does not keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + m_nPort; }
        }

        /// <summary>
        /// Returns a copy made under the lock, so callers can enumerate it while Serve keeps
        /// adding.
        /// </summary>
        public List<string> Requests()
        {
            lock (m_oRequests)
            {
                return new List<string>(m_oRequests);
            }
        }

        public void Dispose()
        {
            m_oListener.Close();
        }

        /// <summary>
        /// Handles one request at a time until the listener is closed.
        /// </summary>
        private void Serve()
        {
            while (true)
            {
                HttpListenerContext oContext;
                try
                {
                    oContext = m_oListener.GetContext();
                }
                catch (Exception)
                {
                    // GetContext throws once Dispose closes the listener, and the loop ends here.
                    return;
                }
                // Placed before the request is recorded, so a held request is not yet visible
                // through Requests().
                m_oGate.WaitOne();
                HttpListenerRequest oRequest = oContext.Request;
                string sCookie = oRequest.Headers["Cookie"];
                lock (m_oRequests)
                {
                    // Path and query, then a space and the Cookie header when one was sent.
                    m_oRequests.Add(oRequest.Url.PathAndQuery + (sCookie == null ? "" : " " + sCookie));
                }
                string sContentId = oRequest.QueryString["content_id"];
                byte[] aBody = new byte[0];
                // A content id with no play list falls through to the file lookup and, failing
                // that, to an empty body.
                if (sContentId != null && m_oPlayLists.ContainsKey(sContentId))
                {
                    aBody = System.Text.Encoding.UTF8.GetBytes(m_oPlayLists[sContentId]);
                    if (m_sSetCookie != null)
                    {
                        oContext.Response.Headers.Add("Set-Cookie", m_sSetCookie);
                    }
                }
                else if (m_oFiles.ContainsKey(oRequest.Url.AbsolutePath))
                {
                    aBody = m_oFiles[oRequest.Url.AbsolutePath];
                }
                // Sets the length before writing, so the response is sent with a fixed length.
                oContext.Response.ContentLength64 = aBody.Length;
                oContext.Response.OutputStream.Write(aBody, 0, aBody.Length);
                oContext.Response.Close();
            }
        }
    }

    /// The caller's side: the container, with its logger, that hands in the player.
    public class TestContainer : TalriTorAmsClientContainer, LoggerComponent
    {
        /// <summary>
        /// The live list the client reads through get_content_list; Start adds to it before
        /// init_client.
        /// </summary>
        public List<ContentInfo> m_oContents = new List<ContentInfo>();
        /// <summary>
        /// Set each time the client asks for a player, so tests reach the player the client is
        /// using.
        /// </summary>
        public TestPlayer m_oPlayer;
        /// <summary>
        /// Starts unset; set once a block finishes and never reset, so each test can wait for only
        /// one block.
        /// </summary>
        public ManualResetEvent m_oFinished = new ManualResetEvent(false);
        public string m_sFinished;
        /// <summary>
        /// Volatile because the client sets it on its own thread while the test thread reads it.
        /// </summary>
        public volatile bool m_bStorageLimitExceeded;
        private List<string> m_oLog = new List<string>();

        /// <summary>
        /// The string is written before the event is set, so a waiter that wakes reads the finished
        /// content and block.
        /// </summary>
        public void handle_ad_block_finished(ContentInfo content, AdBlockType adBlockType)
        {
            m_sFinished = content.getContentId() + " " + adBlockType;
            m_oFinished.Set();
        }
        public List<ContentInfo> get_content_list() { return m_oContents; }
        public VideoFileFormat[] getPreferredVideoFormats() { return new VideoFileFormat[] { VideoFileFormat.WMV }; }
        public AudioFileFormat[] getPreferredAudioFormats() { return null; }
        public ImageFileFormat[] getPreferredImageFormats() { return null; }
        public PlayerComponent getPlayerComponent(PlayerContainer playerContainer) { return m_oPlayer = new TestPlayer(playerContainer); }
        public DownloaderComponent getDownloaderComponent(DownloaderContainer downloaderContainer) { return null; }
        public LoggerComponent getLoggerComponent() { return this; }
        public void storageLimitExceeded() { m_bStorageLimitExceeded = true; }
        /// <summary>
        /// Exact match of a whole logged message, under the same lock as Debug.
        /// </summary>
        public bool Logged(string sLine) { lock (m_oLog) { return m_oLog.Contains(sLine); } }
        /// <summary>
        /// Every log level ends in Debug, which keeps only the message and drops the exception.
        /// </summary>
        public void Fatal(string logMsg, Exception e) { Debug(logMsg, e); }
        public void Error(string logMsg, Exception e) { Debug(logMsg, e); }
        public void Warn(string logMsg, Exception e) { Debug(logMsg, e); }
        public void Info(string logMsg, Exception e) { Debug(logMsg, e); }
        public void Debug(string logMsg, Exception e) { lock (m_oLog) { m_oLog.Add(logMsg); } }
    }

    /// A player that plays nothing: it reports a 4 s video, reaches each timeline event, clicks
    /// m_sClickId if set, then finishes, on its own thread as a real player would.
    public class TestPlayer : PlayerComponent
    {
        public List<string> m_oCalls = new List<string>();
        /// <summary>
        /// When null, no click is sent.
        /// </summary>
        public string m_sClickId;
        private PlayerContainer m_oContainer;
        /// <summary>
        /// Starts empty, so a play with no events set only reports the length, an optional click
        /// and the finish.
        /// </summary>
        private TimelineEvent[] m_aEvents = new TimelineEvent[0];

        /// <summary>
        /// The player container is the client side that the playback thread calls back into.
        /// </summary>
        public TestPlayer(PlayerContainer oContainer) { m_oContainer = oContainer; }

        public Status setVideoFile(string videoFilePath, string videoMimeType, int videoWidth, string videoRegion, int videoHeight, string videoClickId, DrmInfo drmInfo)
        {
            m_oCalls.Add("setVideoFile " + videoFilePath + " " + videoWidth + "x" + videoHeight);
            return Status.PLAYER_STATUS_OK;
        }
        /// <summary>
        /// Returns at once and plays on a new thread, so the client's callbacks arrive on a thread
        /// other than the caller's.
        /// </summary>
        public Status playVideoFile()
        {
            m_oCalls.Add("playVideoFile");
            new Thread(delegate()
            {
                // Lets the caller return from playVideoFile before the callbacks start.
                Thread.Sleep(50);
                // Reports a 4000 ms video; in the tests the client answers this with
                // setTimelineEvents, so m_aEvents is filled by the time the loop below reads it.
                m_oContainer.videoFilePlaybackLengthMilliseconds(4000);
                foreach (TimelineEvent oEvent in m_aEvents)
                {
                    m_oContainer.timelineEventOccured(oEvent);
                }
                if (m_sClickId != null)
                {
                    // The click comes after the timeline events and before playback ends.
                    m_oContainer.clickEventOccured(m_sClickId);
                }
                // Last call of the thread; in the block tests this leads to the container's finish
                // event.
                m_oContainer.playbackFinished();
            }).Start();
            return Status.PLAYER_STATUS_OK;
        }
        public Status setTimelineEvents(TimelineEvent[] events)
        {
            // Records only how many events were given.
            m_oCalls.Add("setTimelineEvents " + events.Length);
            m_aEvents = events;
            return Status.PLAYER_STATUS_OK;
        }
        public Status setDisallowedFeatures(PlaybackFeatures[] disallowedFeatures) { return Status.PLAYER_STATUS_OK; }
        public Status brandingReady() { return Status.PLAYER_STATUS_OK; }
        public Status showImage(string imgFilePath, ImagePosition imgRegion) { return Status.PLAYER_STATUS_OK; }
        public Status clearImage(ImagePosition imgRegion) { return Status.PLAYER_STATUS_OK; }
        public Status clearAllImages() { return Status.PLAYER_STATUS_OK; }
        public VideoFileFormat[] getSupportedVideoFormats() { return new VideoFileFormat[] { VideoFileFormat.WMV }; }
        public bool isInFullScreenMode() { return false; }
        public Status showCompanionBanner(string bannerFilePath, string bannerMimeType, CompanionBannerInfo bannerInfo) { return Status.PLAYER_STATUS_OK; }
        public Status clearAllCompanionBanners() { return Status.PLAYER_STATUS_OK; }
        public Status showTextAds(TextInfo textData) { return Status.PLAYER_STATUS_OK; }
        public Status clearTextAds() { return Status.PLAYER_STATUS_OK; }
    }
}
