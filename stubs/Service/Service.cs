// Stands in for the background service itself: one object store, the feed manager and the cache
// manager, and the service's own thread. A call queues the events it causes as it ends, and that
// thread raises them one at a time in the order they came.
using System;
using System.Collections.Concurrent;
using System.Threading;
using Microsoft.Win32;
using WXObjectStore;

namespace WXRSS
{
    internal class Service
    {
        private BlockingCollection<Action> m_oEvents = new BlockingCollection<Action>();

        public Service()
        {
            Store = new CObjectStore(this);
            CacheDir = ReadCacheDir();
            CacheMgr = new CacheMgr(this);
            RSSMgr = new RSSMgr(this);
            Thread oThread = new Thread(delegate()
            {
                foreach (Action oEvent in m_oEvents.GetConsumingEnumerable())
                    Run(oEvent);
            });
            oThread.Name = "TVTonic service events";
            oThread.IsBackground = true;
            oThread.Start();
        }

        public CObjectStore Store { get; private set; }
        public RSSMgr RSSMgr { get; private set; }
        public CacheMgr CacheMgr { get; private set; }

        /// <summary>
        /// The service's cache folder, as its installer writes it; "" when it is not set.
        /// </summary>
        public string CacheDir { get; private set; }

        public void Raise(Action oEvent)
        {
            try
            {
                m_oEvents.Add(oEvent);
            }
            catch (InvalidOperationException)
            {
                // The service has stopped: it raises nothing more.
            }
        }

        public void Stop()
        {
            RSSMgr.RaiseStopped();
            m_oEvents.CompleteAdding();
        }

        private static void Run(Action oEvent)
        {
            try
            {
                oEvent();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("TVTonic service: an event handler failed: {0}", ex);
            }
        }

        private static string ReadCacheDir()
        {
            using (RegistryKey oKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Brabevex\TVTonic\Cache"))
            {
                if (oKey == null)
                    return "";
                return (string)oKey.GetValue("CACHEDIR", "");
            }
        }
    }
}
