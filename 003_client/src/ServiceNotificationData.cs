/*
 * Plain data holder pairing a notification type with a tracker string, the event's time and an
 * index, with no behaviour beyond its get/set pairs.
 */
using System;

namespace client {
    public class ServiceNotificationData {
        int index;
        NotificationType notificationType;
        String tracker;
        DateTime eventTime;

        public DateTime getEventTime() {
            return eventTime;
        }


        public void setEventTime(DateTime eventTime) {
            // Stored exactly as passed, with no time zone conversion here.
            this.eventTime = eventTime;
        }


        public NotificationType getNotificationType() {
            return notificationType;
        }


        public void setNotificationType(NotificationType notificationType) {
            this.notificationType = notificationType;
        }


        public String getTracker() {
            return tracker;
        }


        public void setTracker(String tracker) {
            this.tracker = tracker;
        }


        public int getIndex() {
            return index;
        }


        public void setIndex(int index) {
            this.index = index;
        }
    }
}
