/*
 * Plain data holder for one companion banner: its type, an offline and an online creative with a
 * MIME type for each, an impression tracker, click data and an external_tag. It only stores values
 * and does no validation.
 */
using System;




namespace client.player {
    public class InternalCompanionBannerInfo {
        private CompanionBannerType bannerType;
        /// <summary>
        /// creative and onlineCreative each have their own MIME type field, so setting a creative
        /// without its partner type leaves that type null.
        /// </summary>
        private String creative;
        private String onlineCreative;
        /// <summary>
        /// Describes creative only, and onlineCreativeMimeType describes onlineCreative; nothing
        /// here keeps either pair in step.
        /// </summary>
        private String creativeMimeType;
        private String onlineCreativeMimeType;
        private String impressiontracker;
        /// <summary>
        /// clickInfo and the clickTarget string are stored separately and are never checked against
        /// each other here.
        /// </summary>
        private InternalClickInfo clickInfo;
        private String clickTarget;
        private String external_tag;

        public String getCreative() {
            return creative;
        }


        public void setCreative(String creative) {
            this.creative = creative;
        }


        public String getOnlineCreative() {
            return onlineCreative;
        }


        public void setOnlineCreative(String onlineCreative) {
            this.onlineCreative = onlineCreative;
        }


        public String getCreativeMimeType() {
            return creativeMimeType;
        }


        public void setCreativeMimeType(String creativeMimeType) {
            this.creativeMimeType = creativeMimeType;
        }


        public String getOnlineCreativeMimeType() {
            return onlineCreativeMimeType;
        }


        public void setOnlineCreativeMimeType(String onlineCreativeMimeType) {
            this.onlineCreativeMimeType = onlineCreativeMimeType;
        }


        public String getImpressiontracker() {
            return impressiontracker;
        }


        public void setImpressiontracker(String impressiontracker) {
            this.impressiontracker = impressiontracker;
        }


        public InternalClickInfo getClickInfo() {
            return clickInfo;
        }


        /// <summary>
        /// Stores the reference passed in, so later changes to that InternalClickInfo object show
        /// up through getClickInfo.
        /// </summary>
        public void setClickInfo(InternalClickInfo clickInfo) {
            this.clickInfo = clickInfo;
        }


        public CompanionBannerType getBannerType() {
            return bannerType;
        }


        public void setBannerType(CompanionBannerType bannerType) {
            this.bannerType = bannerType;
        }


        public String getClickTarget() {
            return clickTarget;
        }


        public void setClickTarget(String clickTarget) {
            this.clickTarget = clickTarget;
        }


        public String getExternal_tag() {
            return external_tag;
        }


        public void setExternal_tag(String external_tag) {
            this.external_tag = external_tag;
        }
    }
}
