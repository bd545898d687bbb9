// Stands in for the background service's playback tracking record: what was played, how and for
// how long. Time counts as play time while the last update reported playing (2).
using System;
using JaltaVex;

namespace WXRSS
{
    public class TrackingRecord : ServiceObject, CTrackingRecord
    {
        private DateTime m_dtLastUpdate;
        private int m_nLastUpdateType = -1;

        internal TrackingRecord(Service oService) : base(oService)
        {
            Timestamp = DateTime.Now;
            m_dtLastUpdate = Timestamp;
            TrackingRecordType = TrackingRecordType.trtInternalPlaybackData;
            TrackingRecordStatus = TrackingRecordStatus.trsOpened;
            TrackedObjectUuid = "";
            PlayingChannelUuid = "";
            UserAgent = "";
            EnclosureElementUuid = "";
            EnclosureUrl = "";
        }

        public int TrackingRecordId
        {
            get { return Id; }
            set { throw new NotImplementedException(); }
        }

        public DateTime Timestamp { get; private set; }
        public TrackingRecordType TrackingRecordType { get; set; }
        public TrackingRecordStatus TrackingRecordStatus { get; set; }
        public int TrackedObjectTypeId { get; set; }
        public int ViewType { get; set; }
        public string TrackedObjectUuid { get; set; }
        public string PlayingChannelUuid { get; set; }
        public string UserAgent { get; set; }
        public int UpdateInterval { get; set; }
        public int UpdateTimeout { get; set; }

        /// <summary>
        /// Seconds played.
        /// </summary>
        public double Playtime { get; set; }

        public int EnclosureDownloadRetryCount { get; set; }
        public int EnclosureDownloadTime { get; set; }
        public string EnclosureElementUuid { get; set; }
        public double EnclosureFileSize { get; set; }
        public string EnclosureUrl { get; set; }
        public DateTime LastUploadAttempt { get; set; }

        /// <summary>
        /// The player's state now (0 stopped, 1 paused, 2 playing, 3 buffering, 4 finished, 5
        /// undefined); the time since the last update is play time when that one was playing.
        /// </summary>
        public void UpdatePlaytime(int updateType)
        {
            DateTime dtNow = DateTime.Now;
            if (m_nLastUpdateType == 2)
                Playtime += (dtNow - m_dtLastUpdate).TotalSeconds;
            m_dtLastUpdate = dtNow;
            m_nLastUpdateType = updateType;
        }

        internal void Close()
        {
            UpdatePlaytime(0);
            TrackingRecordStatus = TrackingRecordStatus.trsClosed;
        }

        public void UpdateStatus()
        {
            throw new NotImplementedException();
        }

        public void Save()
        {
        }

        public void Delete()
        {
            throw new NotImplementedException();
        }
    }
}
