// Stands in for Media Center: its player, of which the add-in follows the transport.
namespace Microsoft.MediaCenter
{
    public class MediaExperience
    {
        private MediaTransport m_oTransport = new MediaTransport();

        public MediaTransport Transport
        {
            get { return m_oTransport; }
        }
    }
}
