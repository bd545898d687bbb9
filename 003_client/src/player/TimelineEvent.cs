namespace client.player {
    /// <summary>
    /// This class represents a playback time event, which have an eventId and a playback time offset in milliseconds.
    /// </summary>
    public class TimelineEvent {
        /// <summary>
        /// Both values are set only in the constructor and have no setters, so an instance never
        /// changes after construction.
        /// </summary>
        private int eventId;
        private int eventOffsetMS;

        public TimelineEvent(int a_eventId, int a_eventOffsetMS) {
            eventId = a_eventId;
            eventOffsetMS = a_eventOffsetMS;
        }

        public int getEventId() {
            return eventId;
        }

        public int getEventOffsetMS() {
            return eventOffsetMS;
        }
    }

}
