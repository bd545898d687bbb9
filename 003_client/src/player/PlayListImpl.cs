/*
 * Plays a list of PlayListItems one after another through a PlayFile it creates. The PlayFile
 * reports back through playbackFinished and playbackStopped: playbackFinished moves the enumerator
 * on or tells the container the list is done. A block type recorded once per list chooses
 * playBranding or play for every item. Beacon, tracker, click and impression events pass straight
 * through to the PlayListContainer.
 */
using System;
using System.Collections.Generic;

using log4net;

namespace client.player {
    public class PlayListImpl : PlayListComponent {


        private PlayFile playFile;
        private List<PlayListItem> playlist;
        private IEnumerator<PlayListItem> playlist_iter;
        private PlayListContainer container;
        private PlayListItem currentItem;
        private AdBlockType currentBlockType;
        private InternalLogger logger;


        public PlayListImpl(PlayListContainer a_container, InternalLogger a_logger) {
            this.logger = a_logger;
            this.container = a_container;
            this.playFile = new PlayFile(this, logger);

        }

        public PlayerContainer getPlayerContainer() {
            return playFile;
        }

        /// <summary>
        /// Hands the player component to the PlayFile and returns its result unchanged.
        /// </summary>
        public bool initialize(PlayerComponent playerComponent) {
            return playFile.initialize(playerComponent);
        }


        public void playlistPlay(List<PlayListItem> list, AdBlockType blockType) {
            this.logger.Debug("playing list of length: " + list.Count);
            this.currentBlockType = blockType;
            playlist = list;
            playlist_iter = playlist.GetEnumerator();

            // MoveNext's result is not checked before Current is read, so callers pass a list with
            // at least one item.
            playlist_iter.MoveNext();
            currentItem = playlist_iter.Current;
            if (this.currentBlockType == AdBlockType.BRANDING_BLOCK) {
                playFile.playBranding(currentItem);
            } else {
                playFile.play(currentItem);
            }
        }


        public void playbackStopped(int stopTimeOffsetMS) {
            // Passes the item that was playing together with the stop offset, so the container
            // knows which ad stopped and where.
            container.playlistStopped(currentItem, stopTimeOffsetMS);
        }


        public void playbackFinished() {
            // Continues with the enumerator that playlistPlay created, so a new playlistPlay call
            // restarts from the first item of its own list.
            if (playlist_iter.MoveNext()) {
                currentItem = playlist_iter.Current;
                if (this.currentBlockType == AdBlockType.BRANDING_BLOCK) {
                    playFile.playBranding(currentItem);
                } else {
                    playFile.play(currentItem);
                }
            } else {
                // Reached after the last item finishes. For a list of three, the third
                // playbackFinished call lands here.
                container.playlistFinished();
            }
        }

        public VideoFileFormat[] getSupportedVideoFormats() {
            return playFile.getSupportedVideoFormats();
        }


        public void beacon(String tracker, BeaconType beacon) {
            container.beacon(tracker, beacon);
        }


        public void thirdPartyTracker(String tracker) {
            container.thirdPartyTracker(tracker);
        }


        public void clickInfo(InternalClickInfo info) {
            container.clickInfo(info);
        }


        public void sendImpression(String impressionTracker) {
            container.sendImpression(impressionTracker);
        }
    }
}
