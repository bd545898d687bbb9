// Stands in for Media Center: the state and position of what plays. Nothing plays here: whoever
// drives the stand-in (the host example, a test) sets them, and each change is raised as
// PropertyChanged.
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
    }
}
