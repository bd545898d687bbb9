// Stands in for Media Center: the state, position, duration and play rate of what plays. Nothing
// plays here: whoever drives the stand-in (the host example, a test) sets them, and each change is
// raised as PropertyChanged.
using System;
using Microsoft.MediaCenter.UI;

namespace Microsoft.MediaCenter
{
    public enum PlayState
    {
        Undefined,
        Stopped,
        Paused,
        Playing,
        Finished,
        Buffering
    }

    public class MediaTransport : ModelItem
    {
        private PlayState m_ePlayState = PlayState.Undefined;
        private TimeSpan m_tsPosition = TimeSpan.Zero;
        private TimeSpan m_tsDuration = TimeSpan.Zero;
        private float m_fPlayRate = 0;

        public PlayState PlayState
        {
            get { return m_ePlayState; }
            set { m_ePlayState = value; FirePropertyChanged("PlayState"); }
        }

        public TimeSpan Position
        {
            get { return m_tsPosition; }
            set { m_tsPosition = value; FirePropertyChanged("Position"); }
        }

        /// <summary>
        /// Not Media Center's own, which tells it in the media's metadata: the length of what plays,
        /// zero when it is not known.
        /// </summary>
        public TimeSpan Duration
        {
            get { return m_tsDuration; }
            set { m_tsDuration = value; FirePropertyChanged("Duration"); }
        }

        /// <summary>
        /// 0 stops, 1 pauses, 2 plays.
        /// </summary>
        public float PlayRate
        {
            get { return m_fPlayRate; }
            set { m_fPlayRate = value; FirePropertyChanged("PlayRate"); }
        }
    }
}
