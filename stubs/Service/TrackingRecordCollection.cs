// Stands in for the background service's playback tracking records, found by their handles.
using System;
using System.Linq;
using JaltaVex;

namespace WXRSS
{
    public class TrackingRecordCollection : ServiceCollection<TrackingRecord>, CTrackingRecordCollection
    {
        internal TrackingRecordCollection()
        {
        }

        public object TrackingRecord
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// The record of that handle, null when there is none.
        /// </summary>
        public CTrackingRecord Find(int key)
        {
            return Items.FirstOrDefault(o => o.TrackingRecordId == key);
        }

        public CTrackingRecord TrackingRecordByIndex(int Index)
        {
            return ByIndex(Index);
        }

        public CTrackingRecord ItemByIndex(int Index)
        {
            return ByIndex(Index);
        }

        public void Add(object pObject)
        {
            throw new NotImplementedException();
        }

        public void Remove(CTrackingRecord pRecord)
        {
            throw new NotImplementedException();
        }
    }
}
