/*
 * Pairs a tracker string with a playback time offset in milliseconds, both plain get/set fields
 * that default to null and 0.
 */
using System;

namespace client.player {
    public class ThirdPartyTracker {
        private int timeOffsetMs;
        private String tracker;

        public int getTimeOffsetMs() {
            return timeOffsetMs;
        }


        public void setTimeOffsetMs(int timeOffsetMs) {
            this.timeOffsetMs = timeOffsetMs;
        }


        public String getTracker() {
            return tracker;
        }


        public void setTracker(String tracker) {
            this.tracker = tracker;
        }
    }
}
