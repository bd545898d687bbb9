/*
 * Static helpers that reach the host through a new WXHost.CHostMgr on each call. They fetch
 * plug-ins, object-store entries and hosts registered under "WXRSS", and read the cache folder
 * from the local-machine registry. Most lookups swallow their exceptions and return null, false or
 * an empty string, so callers test the result instead of catching. RSSMgrCustomPropertyExists and
 * FindChannelByServiceUUID build on GetClientPlugIn to reach the RSS manager, and two methods log
 * failures through VJ.Current.Error.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using WXObjectStore;
using WXCacheMgr;
using JaltaVex;

namespace VideoJock
{
    class Shrek
    {
        static public string CacheDir
        {
            get
            {
                try
                {
                    // The key is opened read-only. If it is absent, OpenSubKey returns null and
                    // the GetValue call throws, which the catch turns into an empty string. A
                    // present key without a CACHEDIR value yields null instead.
                    RegistryKey roregkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Brabevex\TVTonic\Cache", false);
                    using (roregkey)
                        return (string)roregkey.GetValue("CACHEDIR");
                }
                catch (Exception ex)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// A null plug-in from GetClientPlugIn makes the CustomProperties access throw. That
        /// failure, like any other, is logged and reported as false, so false does not tell
        /// "absent" apart from "unreachable".
        /// </summary>
        static public bool RSSMgrCustomPropertyExists(string sName)
        {
            try
            {
                CRSSMgr RSSMgr = (CRSSMgr)Shrek.GetClientPlugIn("RSSMgr");
                return RSSMgr.CustomProperties.PropertyExists(sName);
            }
            catch (Exception ex)
            {
                VJ.Current.Error("RSSMgrCustomPropertyExists('" + sName + "')" + " " + ex.Message + "\n");
            }
            return false;
        }

        /// <summary>
        /// Queries the host manager directly instead of going through GetClientPlugIn. On any
        /// exception the error is logged and the still-null property is returned.
        /// </summary>
        static public CCustomProperty GetRSSMgrCustomProperty(string sName)
        {
            WXHost.CHostMgr HostMgr = null;
            JaltaVex.CRSSMgr RSSMgr = null;
            JaltaVex.CCustomProperty property = null;

            try
            {
                HostMgr = new WXHost.CHostMgr();
                RSSMgr = (JaltaVex.CRSSMgr)HostMgr.QueryPlugIn("WXRSS", "RSSMgr");
                property = (JaltaVex.CCustomProperty)RSSMgr.CustomProperties[sName];
            }
            catch (Exception ex)
            {
                VJ.Current.Error("GetRSSMgrCustomProperty('" + sName + "')" + " " + ex.Message + "\n");
            }
            return property;
        }

        /// <summary>
        /// Scans the channel collection returned by get_Channels with the "PubDate" argument and
        /// returns the first channel whose ServiceUUID matches by ordinal string equality. It
        /// returns null when the RSS manager is unavailable or nothing matches. Exceptions from
        /// get_Channels are not caught here.
        /// </summary>
        static public JaltaVex.CRSSChannel FindChannelByServiceUUID(string serviceUUID)
        {
            CRSSMgr RSSMgr = (CRSSMgr)Shrek.GetClientPlugIn("RSSMgr");
            if (RSSMgr == null)
                return null;
            CRSSChannelCollection channels = RSSMgr.get_Channels(1, 1, "PubDate", 1);
            foreach (CRSSChannel channel in channels)
            {
                if (channel.ServiceUUID == serviceUUID)
                {
                    return channel;
                }
            }
            return null;
        }

        /// <summary>
        /// Every failure ends in a null return, whether it is a COM error with the
        /// named-object-not-found code, another COM error or any other exception. Callers must
        /// therefore null-check the result.
        /// </summary>
        static public object GetClientPlugIn(string sPlugInName)
        {
            object oPlugIn = null;
            WXHost.CHostMgr HostMgr = null;

            try
            {
                HostMgr = new WXHost.CHostMgr();
                oPlugIn = HostMgr.QueryPlugIn("WXRSS", sPlugInName);
            }
            catch (System.Runtime.InteropServices.COMException COMException)
            {
                if (COMException.ErrorCode == VJ.Current.CsrE_NamedObjectNotFound)
                    oPlugIn = null;
                else
                    oPlugIn = null;
            }
            catch (Exception)
            {
                oPlugIn = null;
            }

            return oPlugIn;
        }

        /// <summary>
        /// Looks the name up in the WXRSS object store, and every exception path returns null.
        /// </summary>
        static public object GetClientObject(string sObjectName)
        {
            object oObject = null;
            WXHost.CHostMgr HostMgr = null;
            WXObjectStore.CObjectStore objectStore = null;

            try
            {
                HostMgr = new WXHost.CHostMgr();
                objectStore = (WXObjectStore.CObjectStore)HostMgr.QueryObjectStore("WXRSS");
                oObject = objectStore.GetNamedObject(sObjectName);
            }
            catch (System.Runtime.InteropServices.COMException COMException)
            {
                if (COMException.ErrorCode == VJ.Current.CsrE_NamedObjectNotFound)
                    oObject = null;
                else
                    oObject = null;
            }
            catch (Exception)
            {
                oObject = null;
            }

            return oObject;
        }

        /// <summary>
        /// This overload finds the object by numeric id through GetObj. Its failure handling
        /// matches the name-based version.
        /// </summary>
        static public object GetClientObject(System.Int32 nObjectId)
        {
            object oObject = null;
            WXHost.CHostMgr HostMgr = null;
            WXObjectStore.CObjectStore objectStore = null;

            try
            {
                HostMgr = new WXHost.CHostMgr();
                objectStore = (WXObjectStore.CObjectStore)HostMgr.QueryObjectStore("WXRSS");
                oObject = objectStore.GetObj(nObjectId);
            }
            catch (System.Runtime.InteropServices.COMException COMException)
            {
                if (COMException.ErrorCode == VJ.Current.CsrE_NamedObjectNotFound)
                    oObject = null;
                else
                    oObject = null;
            }
            catch (Exception)
            {
                oObject = null;
            }

            return oObject;
        }

        /// <summary>
        /// Asks the host manager for a host by name rather than for a WXRSS plug-in, and returns
        /// null on any exception.
        /// </summary>
        static public object GetHost(string sHostName)
        {
            object oHost = null;
            WXHost.CHostMgr HostMgr = null;

            try
            {
                HostMgr = new WXHost.CHostMgr();
                oHost = HostMgr.QueryHost(sHostName);
            }
            catch (System.Runtime.InteropServices.COMException COMException)
            {
                if (COMException.ErrorCode == VJ.Current.CsrE_NamedObjectNotFound)
                    oHost = null;
                else
                    oHost = null;
            }
            catch (Exception)
            {
                oHost = null;
            }

            return oHost;
        }
    }
}
