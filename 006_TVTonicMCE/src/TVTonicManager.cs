/*
 * Holds the single TVTonicManagerImpl returned by Current, which creates it and calls InitObject
 * on the first read, then returns the same instance afterward.
 */
using TVTonicMCE;
using VideoJock;
using Microsoft.MediaCenter;
using JaltaVex;
using Microsoft.MediaCenter.UI;

namespace TVTonicMCE
{
    public class TVTonicManager : TVTonicManagerImpl
    {
        private static TVTonicManagerImpl m_current;
        public static new TVTonicManagerImpl Current {
            get {
                if (m_current == null) {
                    m_current = new TVTonicManagerImpl();
                    m_current.InitObject();
                }
                return m_current;
            }
        }

    }
}
