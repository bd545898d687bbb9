/*
 * Static helpers that reach the WXRSS host. Each call creates a new CHostMgr and asks it for a
 * plug-in, the object store, an object in that store, a host, or a custom property of the RSSMgr
 * plug-in. Every helper catches exceptions and returns null, false or an empty string instead,
 * logging some of the failures, so callers must check what comes back. CacheDir reads its path
 * from the machine registry instead.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.MediaCenter;
using Microsoft.MediaCenter.UI;
using JaltaVex;
using WXHost;
using WXObjectStore;
using Microsoft.Win32;

namespace TVTonicMCE
{
    class Shrek
    {
        public static string CacheDir
        {
            get
            {
                // A missing key makes OpenSubKey return null, so GetValue throws and the empty
                // string is returned; a value that is not a string fails the cast the same way.
                string sCacheDir = "";
                try
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Brabevex\TVTonic\Cache");

                    sCacheDir = (string)key.GetValue("CACHEDIR");
                    key.Close();
                    return sCacheDir;

                }
                catch (System.Exception) { }
                return sCacheDir;
            }
        }

		public static bool RSSMgrCustomPropertyExists( string sName )
		{
			try
			{
                // A missing plug-in comes back null, so the property access throws, the error is
                // logged and the result is false.
                CRSSMgr oRSSMgr = (CRSSMgr)GetClientPlugIn("RSSMgr");
                return oRSSMgr.CustomProperties.PropertyExists(sName);
			}
            catch (System.Exception ex) { TVTonicManager.Current.Log.Error(String.Format("RSSMgrCustomPropertyExists('{0}') {1}\n", sName, ex.Message)); }

			return false;
		}
		
		public static CCustomProperty GetRSSMgrCustomProperty( string sName )
		{
			CHostMgr oHostMgr = null;
			CRSSMgr oRSSMgr = null;
			CCustomProperty oCustomProp = null;

			try
			{
				oHostMgr = new CHostMgr();
				// Queries the plug-in directly rather than through GetClientPlugIn, so failures
				// here are logged under this method's name.
				oRSSMgr = (CRSSMgr)oHostMgr.QueryPlugIn("WXRSS", "RSSMgr" );
				oCustomProp = (CCustomProperty)oRSSMgr.CustomProperties[sName];
			}
			catch (System.Exception e) { TVTonicManager.Current.Log.Error( String.Format( "GetRSSMgrCustomProperty('{0}') {1}\n", sName, e.Message ) ); }
			
			return oCustomProp;
		}
			
	    public static object GetClientPlugIn( string sPlugInName )
	    {
		    object objPlugIn = null;
		    CHostMgr pHostMgr = null;

		    try
		    {
			    pHostMgr = new CHostMgr();
			    // COM failures return null without logging; other exceptions are logged at Info
			    // level.
			    objPlugIn = pHostMgr.QueryPlugIn( "WXRSS", sPlugInName );
		    }
		    catch (COMException e)
		    {
			    int nError = e.ErrorCode;

			    objPlugIn = null;
		    }
		    catch (System.Exception e) { TVTonicManager.Current.Log.Info( String.Format( "ERROR TVTonicManager.GetClientPlugIn {0}\n", e.Message ) ); objPlugIn = null; }

		    return objPlugIn;
	    }


	    /// <summary>
	    /// Looks the object up by name; the int overload does the same by id and logs nothing.
	    /// </summary>
	    public static object GetClientObject( string sObjectName )
	    {
		    object obj = null;

		    CHostMgr pHostMgr = null;
		    CObjectStore pObjectStore = null;

		    try
		    {
			    pHostMgr = new CHostMgr();
			    pObjectStore = (CObjectStore)pHostMgr.QueryObjectStore("WXRSS");
			    obj = pObjectStore.GetNamedObject(sObjectName);
		    }
		    catch (COMException e)
		    {
			    int nError = e.ErrorCode;

			    obj = null;
		    }
		    catch (System.Exception e) { TVTonicManager.Current.Log.Info( String.Format( "ERROR TVTonicManager.GetClientObject {0}\n", e.Message ) ); obj = null; }
		    
		    return obj;
	    }

	    /// <summary>
	    /// PlayList uses this with a channel id; any failure yields null with no log entry.
	    /// </summary>
	    public static object GetClientObject( int nObjectId )
	    {
		    object obj = null;

		    CHostMgr pHostMgr = null;
		    CObjectStore pObjectStore = null;

		    try
		    {
			    pHostMgr = new CHostMgr();
			    pObjectStore = (CObjectStore)pHostMgr.QueryObjectStore("WXRSS");
			    obj = pObjectStore.GetObj(nObjectId);
		    }
		    catch (COMException e)
		    {
			    int nError = e.ErrorCode;

			    obj = null;
		    }
		    catch (System.Exception ) {obj = null;}

		    return obj;
	    }

	    public static object GetStore()
	    {
		    object obj = null;

		    CHostMgr pHostMgr = null;
		    CObjectStore pObjectStore = null;

		    try
		    {
			    pHostMgr = new CHostMgr();
			    pObjectStore = (CObjectStore)pHostMgr.QueryObjectStore("WXRSS");
			    // Returns the store itself, so callers cast it to CObjectStore.
			    return pObjectStore;
		    }
		    catch (COMException e)
		    {
			    int nError = e.ErrorCode;
			    obj = null;
		    }
		    catch (System.Exception) { obj = null; }

		    return obj;
	    }

	    public static object GetHost( string sHostName)
	    {
		    object objHost = null;
		    CHostMgr pHostMgr = null;

		    try
		    {
			    pHostMgr = new CHostMgr();
			    // Looks a host up by name, logging non-COM failures at Info level.
			    objHost = pHostMgr.QueryHost(sHostName);
		    }
		    catch (COMException e)
		    {
			    int nError = e.ErrorCode;
			    objHost = null;
		    }
		    catch (System.Exception e) { TVTonicManager.Current.Log.Info( String.Format( "ERROR TVTonicManager.GetHost {0}\n", e.Message ) ); objHost = null; }

		    return objHost;
	    }
	}
}
