// Stands in for Media Center: the host that an add-in is launched with.
namespace Microsoft.MediaCenter.Hosting
{
    public class AddInHost
    {
        private static AddInHost m_oCurrent = new AddInHost();
        private MediaCenterEnvironment m_oMediaCenterEnvironment = new MediaCenterEnvironment();
        private ApplicationContext m_oApplicationContext = new ApplicationContext();

        private AddInHost()
        {
        }

        public static AddInHost Current
        {
            get { return m_oCurrent; }
        }

        public MediaCenterEnvironment MediaCenterEnvironment
        {
            get { return m_oMediaCenterEnvironment; }
        }

        public ApplicationContext ApplicationContext
        {
            get { return m_oApplicationContext; }
        }
    }
}
