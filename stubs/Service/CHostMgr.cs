// Stands in for the background service's host manager: it hands out the plug-ins and the object
// store of host "WXRSS". One service runs per process, so every CHostMgr reaches the same objects.
using System;
using System.Runtime.InteropServices;
using WXRSS;

namespace WXHost
{
    public class CHostMgr
    {
        private static readonly object s_oLock = new object();
        private static Service s_oService = new Service();

        /// <summary>
        /// Not the service's own: the host example and the tests start a fresh service with this,
        /// which stops the one that runs. Its objects, ids and settings start anew.
        /// </summary>
        public static void Start()
        {
            lock (s_oLock)
            {
                if (s_oService != null)
                    s_oService.Stop();
                s_oService = new Service();
            }
        }

        /// <summary>
        /// Not the service's own: stops the service, which raises the feed manager's OnStopped.
        /// Until Start, every query fails as a service that is not running does.
        /// </summary>
        public static void Stop()
        {
            lock (s_oLock)
            {
                if (s_oService != null)
                    s_oService.Stop();
                s_oService = null;
            }
        }

        public object QueryPlugIn(string sHostName, string sPlugInName)
        {
            Service oService = Running(sHostName);
            if (sPlugInName == "RSSMgr")
                return oService.RSSMgr;
            if (sPlugInName == "CacheMgr")
                return oService.CacheMgr;
            return null;
        }

        public object QueryObjectStore(string sHostName)
        {
            return Running(sHostName).Store;
        }

        public object QueryHost(string sHostName)
        {
            throw new NotImplementedException();
        }

        private static Service Running(string sHostName)
        {
            Service oService = s_oService;
            if (oService == null || sHostName != "WXRSS")
                throw new COMException("The RPC server is unavailable.", unchecked((int)0x800706BA));
            return oService;
        }
    }
}
