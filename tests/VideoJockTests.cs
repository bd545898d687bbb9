using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using JaltaVex;
using Microsoft.MediaCenter;
using Microsoft.MediaCenter.Hosting;
using Microsoft.MediaCenter.UI;
using VideoJock;
using WXRSS;
using Xunit;

namespace Tests
{
    /// VJ as the add-in calls it, on Media Center's application thread, with the service's feeds
    /// read from tests/data and their media in a folder of the test's own. The service and Media
    /// Center stand-ins are one per process, so their tests share one collection and run one at a
    /// time.
    [Collection("Service")]
    public class VideoJockTests : IDisposable
    {
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "vj-tests-" + Guid.NewGuid().ToString("N"));
        private readonly CRSSMgr m_oRSSMgr;
        private readonly List<VJCmd> m_oPlayed = new List<VJCmd>();
        private readonly List<CompanionBanner> m_oBanners = new List<CompanionBanner>();
        private string m_sPixel = "PIXEL";

        public VideoJockTests()
        {
            WXHost.CHostMgr.Start();
            m_oRSSMgr = (CRSSMgr)new WXHost.CHostMgr().QueryPlugIn("WXRSS", "RSSMgr");
            Directory.CreateDirectory(m_sFolder);
            foreach (string sName in new[] { "a.wmv", "c.wmv", "d.wmv", "bannerA.png", "bannerB.png" })
            {
                File.WriteAllText(Path.Combine(m_sFolder, sName), "");
            }
            VJ.Current.Playing += m_oPlayed.Add;
            VJ.Current.DisplayCompanionBanner += m_oBanners.Add;
        }

        public void Dispose()
        {
            Drive(PlayState.Stopped, 0);
            VJ.Current.Playing -= m_oPlayed.Add;
            VJ.Current.DisplayCompanionBanner -= m_oBanners.Add;
            Directory.Delete(m_sFolder, true);
        }

        // J6: an item plays its enclosure's local file, or its URL when the content is remote.
        [Fact]
        public void PlayItemPlaysTheLocalFileOrTheUrl()
        {
            CRSSChannel oChannel = Subscribe("vjfeed.xml", "", false, "");

            Application.InvokeAndWait(() => VJ.Current.PlayItem(Item(oChannel, "a")));
            Assert.Equal(Path.Combine(m_sFolder, "a.wmv"), m_oPlayed.Last().PathName);
            Assert.Equal(oChannel.RSSChannelId, VJ.Current.CurrentChannelId);

            Application.InvokeAndWait(() => VJ.Current.PlayItem(Item(oChannel, "b")));
            Assert.Equal(new[] { Item(oChannel, "a"), Item(oChannel, "b") }, Played());
            Assert.Equal("http://media.example/b.wmv", m_oPlayed.Last().PathName);
        }

        // J6: a channel plays from its first item in the sort order of the settings, the next one
        // when an item finishes (which marks it watched), and stops after the last.
        [Fact]
        public void PlayChannelPlaysItsItemsInSortOrderOneAfterAnother()
        {
            CRSSChannel oChannel = Subscribe("vjfeed.xml", "", false, "");
            Setting("ItemSortProperty", "Title");
            Setting("ItemSortDirection", (int)VJ.SortDirection.ASC);

            Application.InvokeAndWait(() => VJ.Current.PlayChannel(oChannel.RSSChannelId));
            for (int i = 0; i < 4; i++)
            {
                Drive(PlayState.Playing, 0);
                Drive(PlayState.Finished, 10);
            }

            int nD = oChannel.Items.FindExistingItem("", "D", "").RSSItemId;
            Assert.Equal(new[] { Item(oChannel, "a"), Item(oChannel, "b"), Item(oChannel, "c"), nD, 0 }, Played());
            Assert.True(oChannel.Items.FindExistingItem("a", "", "").Touched);
        }

        // J6: the item's playback record is opened with the settings, updated while it plays and
        // closed when it ends.
        [Fact]
        public void PlaybackRecordIsOpenedUpdatedAndClosed()
        {
            CRSSChannel oChannel = Subscribe("vjfeed.xml", "", false, "ITEM");
            Setting("TrackingInterval", 5);

            Application.InvokeAndWait(() => VJ.Current.PlayItem(Item(oChannel, "a")));
            TrackingRecord oRecord = Records().Single();
            Assert.Equal(TrackingRecordStatus.trsOpened, oRecord.TrackingRecordStatus);
            Assert.Equal(5, oRecord.UpdateInterval);
            Assert.Equal(VJ.Current.UserAgent, oRecord.UserAgent);

            Drive(PlayState.Playing, 0);
            Thread.Sleep(50);
            Drive(PlayState.Finished, 10);
            Assert.Equal(TrackingRecordStatus.trsClosed, oRecord.TrackingRecordStatus);
            Assert.True(oRecord.Playtime > 0);
        }

        // A play that fails to open leaves the paused item playing: a stop then ends it.
        [Fact]
        public void FailedPlayLeavesThePlayingItemToStop()
        {
            File.Delete(Path.Combine(m_sFolder, "c.wmv"));
            CRSSChannel oChannel = Subscribe("vjfeed.xml", "", false, "ITEM");

            Application.InvokeAndWait(() => VJ.Current.PlayItem(Item(oChannel, "a")));
            Drive(PlayState.Playing, 0);
            Drive(PlayState.Paused, 1);
            Application.InvokeAndWait(() => VJ.Current.PlayItem(Item(oChannel, "c")));
            Drive(PlayState.Stopped, 1);

            Assert.Equal(new[] { Item(oChannel, "a"), 0 }, Played());
            Assert.Equal(TrackingRecordStatus.trsClosed, Records().Single().TrackingRecordStatus);
        }

        // J6: an item's banner shows from its start for its duration, and a later one not before its
        // start; each change is raised to the pages once, the impression pixel is hit when it shows
        // and a record is kept while it shows.
        [Fact]
        public void BannersShowAndHideAtTheirTimes()
        {
            using (TestAdServer oServer = new TestAdServer())
            {
                m_sPixel = oServer.Url;
                CRSSChannel oChannel = Subscribe("vjfeed.xml", "", false, "ITEM,BANNER");

                Application.InvokeAndWait(() => VJ.Current.PlayItem(Item(oChannel, "a")));
                Drive(PlayState.Playing, 0);
                Assert.Equal(new[] { "bannerA.png" }, Banners());

                Thread.Sleep(1100);
                Drive(PlayState.Playing, 1);
                Assert.Equal(new[] { "bannerA.png", null }, Banners());
                Drive(PlayState.Finished, 10);
                Assert.Equal(new[] { "bannerA.png", null }, Banners());
                TrackingRecord oRecord = Records().Single(o => o.ViewType == 3);
                Assert.Equal("bannerA", oRecord.TrackedObjectUuid);
                Assert.Equal(TrackingRecordStatus.trsClosed, oRecord.TrackingRecordStatus);
                for (int i = 0; i < 250 && oServer.Requests().Count == 0; i++)
                {
                    Thread.Sleep(20);
                }
                Assert.StartsWith("/pixel?t=", oServer.Requests().Single());
                Assert.DoesNotContain("[timestamp]", oServer.Requests().Single());
            }
        }

        // J6: an item counts as watched once it has played for TouchedTime seconds.
        [Fact]
        public void ItemIsMarkedWatchedAtTouchedTime()
        {
            CRSSChannel oChannel = Subscribe("vjfeed.xml", "", false, "");
            Setting("TouchedTime", 30);
            CRSSItem oItem = oChannel.Items.FindExistingItem("c", "", "");

            Application.InvokeAndWait(() => VJ.Current.PlayItem(oItem.RSSItemId));
            Drive(PlayState.Playing, 0);
            Drive(PlayState.Playing, 29);
            Assert.False(oItem.Touched);
            Drive(PlayState.Playing, 30);
            Assert.True(oItem.Touched);
        }

        // The record's type and view type follow where the item comes from: the path (3) without a
        // service, the item GUID (5) with one, the descriptor's UUID (2) in the service's own feeds;
        // viewed locally (0), from a preview (1) or streamed (2). A null UUID is the played path.
        [Theory]
        [InlineData("vjfeed.xml", "", false, "a", 3, 0, null)]
        [InlineData("vjfeed.xml", "s-1", false, "b", 5, 2, "b")]
        [InlineData("vjfeed.xml", "s-1", true, "a", 5, 1, "a")]
        [InlineData("vjtvtonic.xml", "s-1", false, "t", 2, 0, "u-1")]
        public void RecordTypeAndViewTypeFollowTheSource(string sFeed, string sServiceUUID, bool bPreview, string sGUID, int nType, int nViewType, string sUuid)
        {
            CRSSChannel oChannel = Subscribe(sFeed, sServiceUUID, bPreview, "ITEM");

            Application.InvokeAndWait(() => VJ.Current.PlayItem(Item(oChannel, sGUID)));
            TrackingRecord oRecord = Records().Single();
            Assert.Equal(nType, oRecord.TrackedObjectTypeId);
            Assert.Equal(nViewType, oRecord.ViewType);
            Assert.Equal(sUuid ?? m_oPlayed.Last().PathName, oRecord.TrackedObjectUuid);
            Assert.Equal(sServiceUUID, oRecord.PlayingChannelUuid);
        }

        // An item tracked by its GUID that has none plays without a record.
        [Fact]
        public void ItemWithBlankGuidPlaysUntracked()
        {
            CRSSChannel oChannel = Subscribe("vjfeed.xml", "s-1", false, "ITEM");

            Application.InvokeAndWait(() => VJ.Current.PlayItem(oChannel.Items.FindExistingItem("", "D", "").RSSItemId));
            Assert.Equal(Path.Combine(m_sFolder, "d.wmv"), m_oPlayed.Single().PathName);
            Assert.Empty(Records());
        }

        // OnlyPlayLocal refuses a streamed item; a local one still plays.
        [Fact]
        public void OnlyPlayLocalRefusesStreamedItems()
        {
            CRSSChannel oChannel = Subscribe("vjfeed.xml", "", false, "ITEM");
            Setting("OnlyPlayLocal", 1);

            Application.InvokeAndWait(() => VJ.Current.PlayItem(Item(oChannel, "b")));
            Assert.Empty(m_oPlayed);
            Application.InvokeAndWait(() => VJ.Current.PlayItem(Item(oChannel, "a")));
            Assert.Equal(new[] { Item(oChannel, "a") }, Played());
        }

        // The feed of the test data beside the media, subscribed with its first channel's
        // tracking level, as the add-in sets it from the guide.
        private CRSSChannel Subscribe(string sFeed, string sServiceUUID, bool bPreview, string sTrackingLevel)
        {
            string sPath = Path.Combine(m_sFolder, sFeed);
            File.WriteAllText(sPath, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", sFeed)).Replace("PIXEL", m_sPixel));
            CRSSFeed oFeed = m_oRSSMgr.SubscribeFeed("", sPath, sServiceUUID, bPreview, true, false, "", "", "", "", "");
            CRSSChannel oChannel = oFeed.Channels.ChannelByIndex(0);
            oChannel.TrackingLevel = sTrackingLevel;
            return oChannel;
        }

        private void Setting(string sName, object oValue)
        {
            CustomProperty oProperty = new CustomProperty(sName);
            if (oValue is int)
            {
                oProperty.SetLongValue((int)oValue);
            }
            else
            {
                oProperty.SetStringValue((string)oValue);
            }
            m_oRSSMgr.CustomProperties.Add(oProperty);
        }

        private static int Item(CRSSChannel oChannel, string sGUID)
        {
            return oChannel.Items.FindExistingItem(sGUID, "", "").RSSItemId;
        }

        private List<TrackingRecord> Records()
        {
            return ((WXRSS.RSSMgr)m_oRSSMgr).TrackingRecords.Cast<TrackingRecord>().ToList();
        }

        // The items played, 0 where playback stopped; read on the application thread that adds them.
        private int[] Played()
        {
            int[] aPlayed = null;
            Application.InvokeAndWait(() => aPlayed = m_oPlayed.Select(o => o == null ? 0 : o.ItemId).ToArray());
            return aPlayed;
        }

        private string[] Banners()
        {
            string[] aBanners = null;
            Application.InvokeAndWait(() => aBanners = m_oBanners.Select(o => o == null ? null : Path.GetFileName(o.Url)).ToArray());
            return aBanners;
        }

        // Media Center's player as a test drives it: its position, then its state, each change
        // raised on the application thread.
        private static void Drive(PlayState eState, double fSeconds)
        {
            MediaTransport oTransport = AddInHost.Current.MediaCenterEnvironment.MediaExperience.Transport;
            Application.InvokeAndWait(delegate
            {
                oTransport.Position = TimeSpan.FromSeconds(fSeconds);
                oTransport.PlayState = eState;
            });
        }
    }
}
