using System.Collections.Generic;
using System.IO;
using client;
using client.player;
using Xunit;

namespace Tests
{
    public class ClientTests
    {
        // C4: an ad play list read into its items.
        [Fact]
        public void ParseXmlStringReadsItemsAndEndMarker()
        {
            XmlPlayListParser parser = new XmlPlayListParser(VideoFileFormat.WMV, new List<PlaybackFeatures>());
            List<PlayListItem> items = parser.parseXmlString(File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", "playlist.xml")));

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
    }
}
