/*
 * Provides a static factory that wraps a container in a new ClientImpl.
 */
namespace client
{
	public class TalriTorClient
	{
		public static TalriTorAmsClientComponent getTalriTorAMSClientComponent(TalriTorAmsClientContainer container) {
            return new ClientImpl(container);
        }
	}
}
