using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using JaltaVex;
using Microsoft.MediaCenter;
using Microsoft.MediaCenter.Hosting;
using Microsoft.MediaCenter.UI;
using Microsoft.Win32;
using TVTonicMCE;
using Xunit;

namespace Tests
{
    /// The model as the add-in's pages use it, on Media Center's application thread, over the
    /// service's feeds read from tests/data with their media in a folder of the test's own, which is
    /// also the service's cache folder. The guide server is a local one: requests for guide.example
    /// reach it as their proxy. The guide keeps its channels by title for the whole process, so
    /// each test's guide has titles of its own.
    [Collection("Service")]
    public class ModelTests : IDisposable
    {
        private const string APP_ID = "3ce592ef-7b76-4173-bd71-3de329a15148";
        private const string GUIDE_ID = "4cdccab8-f110-4a09-a50d-86d717785ffb";
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "model-tests-" + Guid.NewGuid().ToString("N"));
        private readonly object m_oOldCacheDir;
        private readonly IWebProxy m_oOldProxy = WebRequest.DefaultWebProxy;
        private readonly TestGuideServer m_oGuideServer = new TestGuideServer();
        private readonly TVTonicManagerImpl m_oManager;
        private readonly CRSSMgr m_oRSSMgr;

        public ModelTests()
        {
            Directory.CreateDirectory(m_sFolder);
            foreach (string sName in new[] { "a.wmv", "b.wmv", "c.wmv", "logo.png" })
            {
                File.WriteAllText(Path.Combine(m_sFolder, sName), "");
            }
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "shows.xml"), Path.Combine(m_sFolder, "shows.xml"));
            using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Brabevex\TVTonic\Cache"))
            {
                m_oOldCacheDir = oKey.GetValue("CACHEDIR");
                oKey.SetValue("CACHEDIR", m_sFolder);
            }
            WebRequest.DefaultWebProxy = m_oGuideServer;
            WXHost.CHostMgr.Start();
            m_oManager = TVTonicManager.Current;
            m_oManager.ApplicationId = APP_ID;
            m_oRSSMgr = m_oManager.RSSMgr.Object;
        }

        public void Dispose()
        {
            Application.InvokeAndWait(delegate
            {
                VideoJock.VJ.Current.PlayChannel(0);
                m_oManager.Rundown(true);
            });
            AddInHost.Current.MediaCenterEnvironment.DialogAnswer = null;
            WebRequest.DefaultWebProxy = m_oOldProxy;
            m_oGuideServer.Dispose();
            using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Brabevex\TVTonic\Cache"))
            {
                if (m_oOldCacheDir == null)
                    oKey.DeleteValue("CACHEDIR");
                else
                    oKey.SetValue("CACHEDIR", m_oOldCacheDir);
            }
            Directory.Delete(m_sFolder, true);
        }

        // J2: a stale cached guide is downloaded anew from the guide server; its categories and
        // channels come from the new one, a channel whose feed the service has is bound to it and
        // gets the guide's image.
        [Fact]
        public void StaleGuideIsDownloadedAndItsChannelsBoundToTheServicesFeeds()
        {
            CRSSChannel oFeedChannel = Subscribe("Shows", "");
            string sImage = new Uri(Path.Combine(m_sFolder, "logo.png")).AbsoluteUri;
            CachedGuide(2, "<outline title='J2 Old' category='Old'/>");
            m_oGuideServer.m_sOpml = Opml(
                "<outline title='J2 Shows' category='News' xmlUrl='" + FeedPath() + "' imageURL='" + sImage + "'/>",
                "<outline title='J2 Sports' category='Sports' xmlUrl='http://feeds.example/sports.xml'/>");

            Guide oGuide = LoadGuide();
            Assert.Contains("POST http://guide.example/Webservice/WXRSS/getOPML.asp?guide=" + GUIDE_ID + " HTTP/1.1", m_oGuideServer.Requests());
            Assert.Equal(Guide.GuideStates.Loaded, oGuide.Status);
            Assert.Contains("J2 Old", File.ReadAllText(Path.Combine(m_sFolder, "Old_Guide-" + GUIDE_ID + ".xml")));
            Application.InvokeAndWait(delegate
            {
                Assert.Equal(new[] { "All", "News", "Sports" }, oGuide.Categories.Cast<Category>().Select(o => o.Name));
                Assert.Equal(new[] { "J2 Shows", "J2 Sports" }, Titles(oGuide.AllCategory.Channels));
                RSSChannel oChannel = oGuide["News"]["J2 Shows"];
                Assert.True(oChannel.IsGuideChannel);
                Assert.Equal(oFeedChannel.RSSChannelId, oChannel.RSSChannelId);
                Assert.Equal(0, oGuide["Sports"]["J2 Sports"].RSSChannelId);
            });
            WXCacheMgr.CCacheObject oImage = (WXCacheMgr.CCacheObject)oFeedChannel.Image.CacheObject;
            Assert.Equal(sImage, oImage.URL);
            Assert.Equal(WXCacheMgr.ObjectStatus.local, oImage.Status);
        }

        // J2: the cached guide is loaded as it is while it is fresh, or when the guide server cannot
        // be reached.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CachedGuideIsLoadedWhenFreshOrTheServerIsUnreachable(bool bStale)
        {
            CachedGuide(bStale ? 2 : 0, "<outline title='Cached' category='Kept'/>");
            m_oGuideServer.m_sOpml = Opml("<outline title='Served' category='New'/>");
            if (bStale)
            {
                m_oGuideServer.Dispose();
            }

            Guide oGuide = LoadGuide();
            Assert.DoesNotContain(m_oGuideServer.Requests(), o => o.Contains("getOPML"));
            Application.InvokeAndWait(() => Assert.Equal(new[] { "All", "Kept" }, oGuide.Categories.Cast<Category>().Select(o => o.Name)));
        }

        // A guide download that fails (the server's answer is no XML) shows its error, and the
        // cached guide, when there is one, is still loaded.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FailedDownloadShowsItsErrorAndTheCachedGuideIsLoaded(bool bCached)
        {
            if (bCached)
            {
                CachedGuide(2, "<outline title='Kept On Failure' category='Kept'/>");
            }
            m_oGuideServer.m_sOpml = "<opml";

            Guide oGuide = new Guide("TVTonic", GUIDE_ID);
            Application.InvokeAndWait(() => oGuide.Categories.Count.ToString());
            Guide.GuideStates eStatus = bCached ? Guide.GuideStates.Loaded : Guide.GuideStates.Error;
            Assert.True(SpinWait.SpinUntil(() => oGuide.Status == eStatus && oGuide.Error != "", 15000), oGuide.Status + " " + oGuide.Error);
            Assert.Contains(m_oGuideServer.Requests(), o => o.Contains("getOPML"));
            Application.InvokeAndWait(() => Assert.Equal(bCached ? new[] { "All", "Kept" } : new string[0], oGuide.Categories.Cast<Category>().Select(o => o.Name)));
        }

        // A channel with no image of its own shows the generic icon of the add-in's file version.
        [Fact]
        public void DefaultChannelImageNamesTheFileVersion()
        {
            string sVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(RSSChannel).Assembly.Location).FileVersion;
            Application.InvokeAndWait(delegate
            {
                RSSChannel oChannel = new RSSChannel();
                oChannel.DefaultChannelImage = null;
                Assert.StartsWith("resx://TVTonic, Version=" + sVersion + ", Culture=neutral,", oChannel.DefaultChannelImage);
            });
        }

        // A wrapper whose object has gone stale, so that a call on it fails, calls the object of
        // its id once more.
        [Fact]
        public void CallThatFailsOnAStaleObjectIsMadeOnTheObjectOfItsId()
        {
            CRSSItem oItem = Subscribe("Shows", "").Items.FindExistingItem("a", "", "");
            ManagedObject<object> oWrapper = new ManagedObject<object>(oItem.RSSItemId) { Object = new StaleObject() };

            oWrapper.InvokeMethod("SoftDelete");

            Assert.True(oItem.StatusCheck(ObjectStatus.statusDeleted));
            Assert.Same(oItem, oWrapper.Object);
        }

        public class StaleObject
        {
            public void SoftDelete()
            {
                throw new System.Runtime.InteropServices.COMException("The RPC server is unavailable.", unchecked((int)0x800706BA));
            }
        }

        // The guide's attributes as a channel reads them, its format named as the add-in names it.
        [Fact]
        public void GuideAttributesAndFormatsAreReadIntoItsChannels()
        {
            CachedGuide(0,
                "<outline title='Rules Full' channelFormat='mov' xmlUrl='http://feeds.example/full.xml' description='&lt;b&gt;Full&lt;/b&gt; &amp;amp; more'"
                + " imageURL='http://feeds.example/full.png' copyright='(c) Full' ratingCode='TV-PG' showOnTVTonicToday='true' tvtonicServiceName='Full Service'"
                + " serviceUUID='s-full' htmlUrl='http://feeds.example/full.html' type='rss' trackingLevel='ITEM' customProperty='cp' cacheAllocation='250'"
                + " useAdsFromServiceUUID='ads-1' useAdsFromTalriTor='cars'/>",
                "<outline title='Rules M4V' channelFormat='M4V'/>",
                "<outline title='Rules MP4' channelFormat='mp4'/>",
                "<outline title='Rules WMV' channelFormat='wmv'/>",
                "<outline title='Rules Plain'/>");

            Guide oGuide = LoadGuide();
            Application.InvokeAndWait(delegate
            {
                RSSChannel[] aChannels = oGuide.AllCategory.Channels.Cast<RSSChannel>().ToArray();
                Assert.Equal(new[] { "QuickTime", "QuickTime", "QuickTime", "", "WMV" }, aChannels.Select(o => o.ChannelFormat));
                Assert.Equal(new[] { true, true, true, false, false }, aChannels.Select(o => o.IsQuickTime));
                RSSChannel oFull = aChannels[0];
                Assert.Equal(new object[] { "http://feeds.example/full.xml", "Full & more", "http://feeds.example/full.png", "(c) Full", "TV-PG", true, "Full Service", "s-full" },
                    new object[] { oFull.XmlUrl, oFull.Description, oFull.ImageUrl, oFull.Copyright, oFull.RatingCode, oFull.ShowOnTVTonicToday, oFull.ServiceName, oFull.ServiceUUID });
                Assert.Equal(new object[] { "http://feeds.example/full.html", "rss", "ITEM", "cp", 250.0, "ads-1", "cars", true },
                    new object[] { oFull.HtmlUrl, oFull.Type, oFull.TrackingLevel, oFull.CustomProperty, oFull.CacheAllocation, oFull.AdService, oFull.TalriTorCategory, oFull.OnChannelMenu });
                RSSChannel oPlain = aChannels[3];
                Assert.Equal(new object[] { "", false, 1500.0 }, new object[] { oPlain.XmlUrl, oPlain.ShowOnTVTonicToday, oPlain.CacheAllocation });
            });
        }

        // A channel is in each category that it names and in "All", the categories and their
        // channels by name; QuickTime channels are left out of the lists while the service
        // suppresses QuickTime, but still found by title.
        [Fact]
        public void CategoriesAreBuiltFromTheCategoryAttribute()
        {
            Setting("SuppressQuickTime", 1);
            CachedGuide(0,
                "<outline title='Cat Two' category='Sports'/>",
                "<outline title='Cat One' category='Sports,News'/>",
                "<outline title='Cat Three'/>",
                "<outline title='Cat Four' category='News' channelFormat='MOV'/>");

            Guide oGuide = LoadGuide(true);
            Application.InvokeAndWait(delegate
            {
                Assert.Equal(new[] { "All", "News", "Sports" }, oGuide.Categories.Cast<Category>().Select(o => o.Name));
                Assert.Equal(new[] { "Cat One", "Cat Three", "Cat Two" }, Titles(oGuide.AllCategory.Channels));
                Assert.Equal(new[] { "Cat One" }, Titles(oGuide["News"].Channels));
                Assert.Equal(new[] { "Cat One", "Cat Two" }, Titles(oGuide["Sports"].Channels));
                Assert.Equal("Cat Four", oGuide["News"]["Cat Four"].Title);
            });
        }

        // J3: a guide channel is previewed, then subscribed for good, then unsubscribed, on the
        // service; the service's events reach the subscribed list.
        [Fact]
        public void GuideChannelIsPreviewedSubscribedAndUnsubscribed()
        {
            CachedGuide(0, "<outline title='J3 Shows' xmlUrl='" + FeedPath() + "' trackingLevel='ITEM' cacheAllocation='250'/>");
            Guide oGuide = LoadGuide();
            Launch();
            RSSChannel oChannel = null;
            Application.InvokeAndWait(delegate
            {
                oChannel = oGuide.AllCategory["J3 Shows"];
                oChannel.CmdPreview.Invoke();
            });
            CRSSFeed oFeed = m_oRSSMgr.Feeds.Find(FeedPath());
            Assert.True(oFeed.IsPreview);
            Assert.Equal(FeedState.FEEDSTATE_PREVIEW_SUBSCRIBED, oFeed.State);
            CRSSChannel oServiceChannel = oFeed.Channels.ChannelByIndex(0);
            Assert.Equal(oServiceChannel.RSSChannelId, oChannel.RSSChannelId);
            Assert.Equal(new object[] { "J3 Shows", "ITEM", 250.0 }, new object[] { oServiceChannel.Title, oServiceChannel.TrackingLevel, oServiceChannel.CacheGroup.MaxDiskSpace });

            Application.InvokeAndWait(oChannel.CmdSubscribe.Invoke);
            Assert.False(oFeed.IsPreview);
            Assert.Equal(new[] { oServiceChannel.RSSChannelId }, SubscribedIds());

            Application.InvokeAndWait(oChannel.CmdUnsubscribe.Invoke);
            Assert.Null(m_oRSSMgr.Feeds.Find(FeedPath()));
            Assert.True(SpinWait.SpinUntil(() => SubscribedIds().Length == 0, 5000));
        }

        // A guide channel whose feed cannot be read is previewed without a channel: the page gets
        // no error, the service keeps the feed and the channel stays out of the subscribed list.
        [Fact]
        public void PreviewOfAnUnreadableFeedCreatesNoChannel()
        {
            string sMissing = Path.Combine(m_sFolder, "missing.xml");
            CachedGuide(0, "<outline title='Missing' xmlUrl='" + sMissing + "'/>");
            Guide oGuide = LoadGuide();
            Launch();

            Application.InvokeAndWait(oGuide.AllCategory["Missing"].CmdPreview.Invoke);

            Assert.NotNull(m_oRSSMgr.Feeds.Find(sMissing));
            Assert.Empty(SubscribedIds());
        }

        // J4: this add-in's subscribed channels, the preview channel first, then by title; previews,
        // other programs' channels and those off the channel menu are left out.
        [Fact]
        public void SubscribedChannelsListThePreviewChannelFirstThenByTitle()
        {
            int nZulu = Subscribe("Zulu", "").RSSChannelId;
            Subscribe("Mike", "");
            Subscribe("Alpha", "");
            m_oRSSMgr.SubscribeFeed("Other", FeedPath(), "", false, true, false, "", "", "", "another program", "");
            m_oRSSMgr.SubscribeFeed("Preview", FeedPath(), "", true, true, false, "", "", "", APP_ID, "");
            m_oRSSMgr.SubscribeFeed("Off menu", FeedPath(), "", false, false, false, "", "", "", APP_ID, "");
            Setting("PreviewChannelId", nZulu);

            Assert.Equal(new[] { "Zulu", "Alpha", "Mike" }, SubscribedTitles());
        }

        // The service's new channels join the subscribed list in title order, after the preview
        // channel when there is one.
        [Theory]
        [InlineData(true, new[] { "Zulu", "Alpha", "Mike", "November" })]
        [InlineData(false, new[] { "Alpha", "Mike", "November", "Zulu" })]
        public void ChannelsAddedByTheServiceJoinTheSubscribedListInOrder(bool bPreview, string[] aTitles)
        {
            int nZulu = Subscribe("Zulu", "").RSSChannelId;
            Subscribe("Mike", "");
            if (bPreview)
            {
                Setting("PreviewChannelId", nZulu);
            }
            Assert.Equal(2, SubscribedIds().Length);
            Launch();

            Subscribe("Alpha", "");
            Subscribe("November", "");
            Assert.True(SpinWait.SpinUntil(() => SubscribedIds().Length == 4, 5000));
            Assert.Equal(aTitles, SubscribedTitles());
        }

        // The manager keeps one wrapper per object id; id 0 always gives a new one, and only the
        // registered wrapper is removed.
        [Fact]
        public void GetWrapperKeepsOneWrapperPerObjectId()
        {
            int nId = Subscribe("Shows", "").RSSChannelId;
            Application.InvokeAndWait(delegate
            {
                Assert.NotSame(m_oManager.GetWrapper(0, typeof(RSSChannel)), m_oManager.GetWrapper(0, typeof(RSSChannel)));
                Assert.Null(m_oManager.GetWrapper(nId, null));
                RSSChannel oChannel = (RSSChannel)m_oManager.GetWrapper(nId, typeof(RSSChannel));
                Assert.Equal("Shows", oChannel.Title);
                Assert.Same(oChannel, m_oManager.GetWrapper(nId, null));
                Assert.Same(oChannel, m_oManager.GetWrapper(nId, typeof(RSSChannel)));
                m_oManager.RemoveWrapper(new RSSChannel(nId));
                Assert.Same(oChannel, m_oManager.GetWrapper(nId, null));
                m_oManager.RemoveWrapper(oChannel);
                Assert.Null(m_oManager.GetWrapper(nId, null));
            });
        }

        // J5: a channel's items in the order of the play settings, and the texts that the pages
        // show of the channel and its items.
        [Fact]
        public void PlayListAndTheTextsShown()
        {
            Subscribe("Shows", "bb124c0e-2e85-430f-8f2a-a2f2ca8aa0b4").Items.FindExistingItem("b", "", "").Touched = true;
            Setting("ItemSortProperty", "Title");
            Setting("ItemSortDirection", (int)VideoJock.VJ.SortDirection.ASC);
            DateTime dtNewest = new DateTime(2024, 5, 3, 20, 0, 0, DateTimeKind.Utc).ToLocalTime();

            Application.InvokeAndWait(delegate
            {
                RSSChannel oChannel = (RSSChannel)m_oManager.SubscribedChannels[0];
                Assert.Equal("Shows & more", oChannel.Description);
                Assert.Equal(dtNewest, oChannel.LastUpdatedDateTime);
                Assert.Equal("2 new of 3 items\nupdated " + m_oManager.GetDateSpanAsString(dtNewest), oChannel.DropText);
                RSSItem[] aItems = oChannel.PlayList.Cast<RSSItem>().ToArray();
                Assert.Equal(new[] { "Alpha", "Bravo Show", "Charlie" }, aItems.Select(o => o.Title));
                Assert.Equal(new[] { "Ann", "Bob Smith", "Carol" }, aItems.Select(o => o.SubTitle));
                Assert.Equal("Posted " + dtNewest.ToShortDateString(), aItems[1].DropText);
                Assert.False(aItems[1].IsPlaying);
            });
        }

        // J6: an item plays, then its channel from its first item and on to the next; the active
        // item and channel follow, and the pages are told which item plays and which no longer does.
        [Fact]
        public void ItemAndChannelPlayAndTheActiveItemFollows()
        {
            Subscribe("Shows", "");
            Setting("ItemSortProperty", "Title");
            Setting("ItemSortDirection", (int)VideoJock.VJ.SortDirection.ASC);
            Launch();
            RSSChannel oChannel = null;
            RSSItem[] aItems = null;
            Application.InvokeAndWait(delegate
            {
                oChannel = (RSSChannel)m_oManager.SubscribedChannels[0];
                aItems = oChannel.PlayList.Cast<RSSItem>().ToArray();
                aItems[1].Play();
            });
            Assert.Same(aItems[1], m_oManager.ActiveItem);
            Assert.Same(oChannel, m_oManager.ActiveChannel);
            string sChanged = "";
            aItems[1].PropertyChanged += (o, e) => sChanged += e.PropertyName + " ";

            Application.InvokeAndWait(oChannel.Play);
            Assert.Same(aItems[0], m_oManager.ActiveItem);
            Assert.False(aItems[1].IsPlaying);
            Assert.Contains("IsPlaying", sChanged);

            Drive(PlayState.Playing, 0);
            Drive(PlayState.Finished, 10);
            Assert.Same(aItems[1], m_oManager.ActiveItem);
            Assert.True(aItems[1].IsPlaying);
        }

        // J7: an item is deleted only when the viewer answers Yes, a playing one after playback
        // moves on; the items marked for deletion are deleted together.
        [Fact]
        public void ItemsAreDeletedWithConfirmationAndWhenMarked()
        {
            Subscribe("Shows", "");
            Launch();
            Application.InvokeAndWait(delegate
            {
                RSSChannel oChannel = (RSSChannel)m_oManager.SubscribedChannels[0];
                RSSItem[] aItems = oChannel.PlayList.Cast<RSSItem>().ToArray();
                aItems[0].Play();

                AddInHost.Current.MediaCenterEnvironment.DialogAnswer = DialogResult.No;
                Assert.False(aItems[0].DeleteWithConfirmation());
                Assert.False(aItems[0].Deleted);
                AddInHost.Current.MediaCenterEnvironment.DialogAnswer = DialogResult.Yes;
                Assert.True(aItems[0].DeleteWithConfirmation());
                Assert.True(aItems[0].Deleted);
                Assert.Same(aItems[1], m_oManager.ActiveItem);

                aItems[2].MarkedForDelete = true;
                Assert.Equal(1, oChannel.ItemsMarkedForDeleteCount);
                oChannel.DeleteMarkedItems();
                Assert.True(aItems[2].Deleted);
                Assert.Equal(0, oChannel.ItemsMarkedForDeleteCount);
                Assert.StartsWith("1 item available", oChannel.DropText);
            });
            Assert.Equal(new[] { "a.wmv", "logo.png", "shows.xml" }, Directory.GetFiles(m_sFolder).Select(Path.GetFileName).OrderBy(o => o));
        }

        // J8: the cache manager's settings written and read through its wrapper, its groups with
        // their disk use, and a channel's disk use and allocation as the page shows them.
        [Fact]
        public void CacheSettingsAndDiskUse()
        {
            CacheMgr oCacheMgr = new CacheMgr("plugin:CacheMgr");
            DateTime dtStart = new DateTime(2024, 5, 1, 2, 0, 0);
            Application.InvokeAndWait(delegate
            {
                oCacheMgr.DefaultMaxDiskSpace = 2048;
                oCacheMgr.DisableDownloads = true;
                oCacheMgr.DownloadStartTime = dtStart;
                oCacheMgr.DownloadLimit = 3;
            });
            WXCacheMgr.CCacheMgr oService = (WXCacheMgr.CCacheMgr)new WXHost.CHostMgr().QueryPlugIn("WXRSS", "CacheMgr");
            Assert.Equal(new object[] { 2048.0, true, dtStart, 3 }, new object[] { oService.DefaultMaxDiskSpace, oService.DisableDownloads, oService.DownloadStartTime, oService.DownloadLimit });
            oService.MinDiskClearance = 100;
            using (FileStream oFile = File.OpenWrite(Path.Combine(m_sFolder, "a.wmv")))
            {
                oFile.SetLength(512L * 1024 * 1024);
            }
            int nGroup = ((WXCacheMgr.CCacheGroup)Subscribe("Shows", "").CacheGroup).CacheGroupId;

            Application.InvokeAndWait(delegate
            {
                Assert.Equal(new object[] { 100.0, true }, new object[] { oCacheMgr.MinDiskClearance, oCacheMgr.DisableDownloads });
                TVTonicMCE.CacheGroup oGroup = oCacheMgr.Groups.Cast<TVTonicMCE.CacheGroup>().Single(o => o.CacheGroupId == nGroup);
                Assert.Equal(512.0, oGroup.DiskSpaceUsed);
                Assert.Equal("Disk Space Used: 0.50 GB\nSpace Allocated: 2.00 GB", ((RSSChannel)m_oManager.SubscribedChannels[0]).CacheDropText);
            });
        }

        // The feed of the test data, subscribed by this add-in under that title.
        private CRSSChannel Subscribe(string sTitle, string sServiceUUID)
        {
            return m_oRSSMgr.SubscribeFeed(sTitle, FeedPath(), sServiceUUID, false, true, false, "", "", "", APP_ID, "").Channels.ChannelByIndex(0);
        }

        private string FeedPath()
        {
            return Path.Combine(m_sFolder, "shows.xml");
        }

        private void Setting(string sName, object oValue)
        {
            WXRSS.CustomProperty oProperty = new WXRSS.CustomProperty(sName);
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

        private static string Opml(params string[] aOutlines)
        {
            return "<?xml version='1.0'?><opml version='1.1'><body>" + string.Concat(aOutlines) + "</body></opml>";
        }

        // The guide in the cache folder, written that many hours ago; the refresh interval is an hour.
        private void CachedGuide(int nHoursOld, params string[] aOutlines)
        {
            string sPath = Path.Combine(m_sFolder, "Guide-" + GUIDE_ID + ".xml");
            File.WriteAllText(sPath, Opml(aOutlines));
            File.SetLastWriteTime(sPath, DateTime.Now.AddHours(-nHoursOld));
        }

        // A page's guide: reading its categories, or its category "All", loads it.
        private Guide LoadGuide(bool bAll = false)
        {
            Guide oGuide = new Guide("TVTonic", GUIDE_ID);
            Application.InvokeAndWait(() => (bAll ? oGuide.AllCategory.Channels : oGuide.Categories).Count.ToString());
            Assert.True(SpinWait.SpinUntil(() => oGuide.Status == Guide.GuideStates.Loaded, 15000));
            return oGuide;
        }

        private void Launch()
        {
            Application.InvokeAndWait(m_oManager.Launch);
        }

        private static string[] Titles(ArrayListDataSet oChannels)
        {
            return oChannels.Cast<RSSChannel>().Select(o => o.Title).ToArray();
        }

        private int[] SubscribedIds()
        {
            int[] aIds = null;
            Application.InvokeAndWait(delegate
            {
                SubscribedChannelsCollection oList = m_oManager.SubscribedChannels;
                aIds = Enumerable.Range(0, oList.Count).Select(i => ((RSSChannel)oList[i]).RSSChannelId).ToArray();
            });
            return aIds;
        }

        private string[] SubscribedTitles()
        {
            string[] aTitles = null;
            Application.InvokeAndWait(delegate
            {
                SubscribedChannelsCollection oList = m_oManager.SubscribedChannels;
                aTitles = Enumerable.Range(0, oList.Count).Select(i => ((RSSChannel)oList[i]).Title).ToArray();
            });
            return aTitles;
        }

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

    /// The guide server on this machine, as a run makes guide.example resolve to 127.0.0.1: it is
    /// the proxy of the requests for that host alone, keeps each request's first line and answers
    /// it with the OPML file of m_sOpml.
    public class TestGuideServer : IWebProxy, IDisposable
    {
        public string m_sOpml = "";
        private readonly TcpListener m_oListener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<string> m_oRequests = new List<string>();

        public TestGuideServer()
        {
            m_oListener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public ICredentials Credentials { get; set; }

        public Uri GetProxy(Uri oDestination)
        {
            return new Uri("http://" + m_oListener.LocalEndpoint);
        }

        public bool IsBypassed(Uri oHost)
        {
            return oHost.Host != "guide.example";
        }

        public List<string> Requests()
        {
            lock (m_oRequests)
            {
                return new List<string>(m_oRequests);
            }
        }

        public void Dispose()
        {
            m_oListener.Stop();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient oClient;
                try
                {
                    oClient = m_oListener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    NetworkStream oStream = oClient.GetStream();
                    StreamReader oReader = new StreamReader(oStream);
                    string sRequest = oReader.ReadLine();
                    while (!string.IsNullOrEmpty(oReader.ReadLine()))
                    {
                    }
                    lock (m_oRequests)
                    {
                        m_oRequests.Add(sRequest);
                    }
                    byte[] aBody = Encoding.UTF8.GetBytes(m_sOpml);
                    byte[] aHead = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/xml\r\nContent-Length: " + aBody.Length + "\r\nConnection: close\r\n\r\n");
                    oStream.Write(aHead, 0, aHead.Length);
                    if (!sRequest.StartsWith("HEAD"))
                    {
                        oStream.Write(aBody, 0, aBody.Length);
                    }
                }
                catch (Exception)
                {
                    // A request cut short is not answered.
                }
                oClient.Close();
            }
        }
    }
}
