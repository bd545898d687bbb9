/*
 * Holds one text ad's title, description, destination and click info through plain get and set
 * pairs with no checks. Each field stays null until its setter runs.
 */
using System;

namespace client.player {
    public class TextAdInfo {
        private String title;
        private String description;
        private String destination;
        /// <summary>
        /// The setter stores the given reference as is, so later changes to that object show
        /// through getClickInfo.
        /// </summary>
        private InternalClickInfo clickInfo;

        public String getTitle() {
            return title;
        }


        public void setTitle(String title) {
            this.title = title;
        }


        public String getDescription() {
            return description;
        }


        public void setDescription(String description) {
            this.description = description;
        }


        public String getDestination() {
            return destination;
        }


        public void setDestination(String destination) {
            this.destination = destination;
        }


        public InternalClickInfo getClickInfo() {
            return clickInfo;
        }


        public void setClickInfo(InternalClickInfo clickInfo) {
            this.clickInfo = clickInfo;
        }
    }
}
