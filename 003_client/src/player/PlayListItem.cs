/*
 * Describes one entry handed to the player: its kind, media info (video, image or text ads),
 * companion banners, beacons, third-party trackers, disallowed playback features, and scheduling
 * fields such as sequence, slot, ad group, play order and category. Every member is a plain
 * get/set pair with no validation. Lists are stored and returned by reference, so a caller that
 * edits a returned list changes the item itself. toString builds a multi-line debug summary.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace client.player {

    /// <summary>
    /// Represents a video ad that will be added to the playlist
    /// </summary>
    public class PlayListItem {
        /// <summary>
        /// The members have no explicit numbers, so their values follow declaration order, from
        /// VideoPlayListItem = 0 to EndOfFullSetItem = 4; VideoPlayListItem is therefore itemType's
        /// value until setItemType is called.
        /// </summary>
        public enum PlayListItemType {
            VideoPlayListItem,
            ImagePlayListItem,
            FlashPlayListItem,
            TextPlayListItem,
            EndOfFullSetItem
        }

        private PlayListItemType itemType;
        private int refresh_time;
        private VideoFileInfo videoFileInfo;
        private ImageInfo imageFileInfo;
        /// <summary>
        /// A list rather than a single info object, so one item can carry several text ads.
        /// </summary>
        private List<TextAdInfo> textAdInfo;
        private List<InternalCompanionBannerInfo> companionBanners;
        /// <summary>
        /// Not initialised here, so it stays null until setBeacons is called, even though a new
        /// Beacons already holds an empty list per type.
        /// </summary>
        private Beacons beacons;
        private List<ImageInfo> imageCustomizations;
        /// <summary>
        /// Null by default; toString treats a null list like an empty one and prints only the
        /// label.
        /// </summary>
        private List<PlaybackFeatures> disallowedFeatures;

        private List<ThirdPartyTracker> thirdPartyTrackers;

        private String sequence_name;

        private int sequence_number;

        /// <summary>
        /// The three fixed_to_ flags start true, so an item stays pinned to its slot, ad group and
        /// play order unless a setter clears them.
        /// </summary>
        private bool fixed_to_slot = true;

        private bool fixed_to_adgroup = true;

        private bool fixed_to_playorder = true;

        /// <summary>
        /// Same AdBlockType that PlayListImpl uses to choose branding or normal playback for a
        /// whole list.
        /// </summary>
        private AdBlockType slot;

        /// <summary>
        /// adgroup and playorder are plain integers that default to 0; nothing here checks them
        /// against the slot or against each other.
        /// </summary>
        private int adgroup;

        private int playorder;

        /// <summary>
        /// Null until setCategory is called; the list is kept by reference, not copied.
        /// </summary>
        private List<String> category;

        public PlayListItem.PlayListItemType getItemType() {
            return itemType;
        }

        public void setItemType(PlayListItem.PlayListItemType itemType) {
            this.itemType = itemType;
        }

        public ImageInfo getImageFileInfo() {
            return imageFileInfo;
        }

        public void setImageFileInfo(ImageInfo imageFileInfo) {
            this.imageFileInfo = imageFileInfo;
        }


        public List<TextAdInfo> getTextAdInfo() {
            return textAdInfo;
        }


        public void setTextAdInfo(List<TextAdInfo> textAdInfo) {
            this.textAdInfo = textAdInfo;
        }

        public Beacons getBeacons() {
            return beacons;
        }


        public void setBeacons(Beacons beacons) {
            this.beacons = beacons;
        }


        public List<PlaybackFeatures> getDisallowedFeatures() {
            return disallowedFeatures;
        }

        public void setDisallowedFeatures(List<PlaybackFeatures> disallowedFeatures) {
            this.disallowedFeatures = disallowedFeatures;
        }

        public List<ImageInfo> getImageCustomizations() {
            return imageCustomizations;
        }

        public void setImageCustomizations(List<ImageInfo> imageCustomizations) {
            this.imageCustomizations = imageCustomizations;
        }

        public VideoFileInfo getVideoFileInfo() {
            return videoFileInfo;
        }

        public void setVideoFileInfo(VideoFileInfo vidFileInfo) {
            videoFileInfo = vidFileInfo;
        }


        /// <summary>
        /// Each ThirdPartyTracker pairs a tracker string with a millisecond offset; the returned
        /// list is the stored one.
        /// </summary>
        public List<ThirdPartyTracker> getThirdPartyTrackers() {
            return thirdPartyTrackers;
        }

        public void setThirdPartyTrackers(List<ThirdPartyTracker> thirdPartyTrackers) {
            this.thirdPartyTrackers = thirdPartyTrackers;
        }

        public List<InternalCompanionBannerInfo> getCompanionBanners() {
            return companionBanners;
        }

        public void setCompanionBanners(List<InternalCompanionBannerInfo> companionBanners) {
            this.companionBanners = companionBanners;
        }

        public int getRefresh_time() {
            return refresh_time;
        }

        public void setRefresh_time(int refresh_time) {
            this.refresh_time = refresh_time;
        }

        /**
        * @param sequence_name
        *            The sequence_name to set.
        */
        public void setSequence_name(String sequence_name) {
            this.sequence_name = sequence_name;
        }

        /**
        * @return Returns the sequence_name.
        */
        public String getSequence_name() {
            return sequence_name;
        }

        /**
        * @param sequence_number
        *            The sequence_number to set.
        */
        public void setSequence_number(int sequence_number) {
            this.sequence_number = sequence_number;
        }

        /**
        * @return Returns the sequence_number.
        */
        public int getSequence_number() {
            return sequence_number;
        }

        /**
        * @param fixed_to_slot
        *            The fixed_to_slot to set.
        */
        public void setFixed_to_slot(bool fixed_to_slot) {
            this.fixed_to_slot = fixed_to_slot;
        }

        /**
        * @return Returns the fixed_to_slot.
        */
        public bool getFixed_to_slot() {
            return fixed_to_slot;
        }

        /**
        * @param fixed_to_adgroup
        *            The fixed_to_adgroup to set.
        */
        public void setFixed_to_adgroup(bool fixed_to_adgroup) {
            this.fixed_to_adgroup = fixed_to_adgroup;
        }

        /**
        * @return Returns the fixed_to_adgroup.
        */
        public bool getFixed_to_adgroup() {
            return fixed_to_adgroup;
        }

        /**
        * @param fixed_to_playorder
        *            The fixed_to_playorder to set.
        */
        public void setFixed_to_playorder(bool fixed_to_playorder) {
            this.fixed_to_playorder = fixed_to_playorder;
        }

        /**
        * @return Returns the fixed_to_playorder.
        */
        public bool getFixed_to_playorder() {
            return fixed_to_playorder;
        }

        /**
        * @param slot
        *            The slot to set.
        */
        public void setSlot(AdBlockType slot) {
            this.slot = slot;
        }

        /**
        * @return Returns the slot.
        */
        public AdBlockType getSlot() {
            return slot;
        }

        /**
        * @param adgroup
        *            The adgroup to set.
        */
        public void setAdgroup(int adgroup) {
            this.adgroup = adgroup;
        }

        /**
        * @return Returns the adgroup.
        */
        public int getAdgroup() {
            return adgroup;
        }

        /**
        * @param playorder
        *            The playorder to set.
        */
        public void setPlayorder(int playorder) {
            this.playorder = playorder;
        }

        /**
        * @return Returns the playorder.
        */
        public int getPlayorder() {
            return playorder;
        }

        /**
        * @param category
        *            The category to set.
        */
        public void setCategory(List<String> category) {
            this.category = category;
        }

        /**
        * @return Returns the category.
        */
        public List<String> getCategory() {
            return category;
        }

        public String toString() {
            StringBuilder b = new StringBuilder();
            // A null videoFileInfo or list element adds nothing, because
            // StringBuilder.Append(object) writes nothing for null; every other element is written
            // through its own ToString.
            b.Append(videoFileInfo);
            if (this.imageCustomizations != null) {
                foreach (ImageInfo info in this.imageCustomizations) {
                    b.Append(info);
                }
            }
            // This label is always written, while the ThirdPartyTrackers label below appears only
            // when that list exists.
            b.Append("DisallowedFeatures:");
            if (this.disallowedFeatures != null) {
                foreach (PlaybackFeatures f in this.disallowedFeatures) {
                    b.Append(f);
                }
            }
            b.Append("\n");
            if (this.thirdPartyTrackers != null) {
                b.Append("ThirdPartyTrackers:");
                foreach (ThirdPartyTracker tracker in this.thirdPartyTrackers) {
                    // With trackers t1 and t2 and no disallowed features, the tail reads
                    // "DisallowedFeatures:\nThirdPartyTrackers:t1\nt2\n\n".
                    b.Append(tracker);
                    b.Append("\n");
                }
            }
            // With no tracker list, the output ends in two newlines.
            b.Append("\n");
            return b.ToString();

        }
    }
}
