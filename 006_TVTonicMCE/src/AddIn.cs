/*
 * Starts a Media Center client interface stored in a per-application folder under the cache
 * directory, and hands the session to the process-wide TVTonicManager.Current instance. Launch
 * checks that the RSSMgr client plug-in is available, stores the application ID without its braces
 * on the manager, and finds that ID's InterfaceMCML folder. If the application is not activated,
 * it launches the entry point named in that folder's ActivateApp.xml and stops there. Otherwise it
 * sets the running and stopped pages and starts the manager, and Uninitialize later runs the
 * manager down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using Microsoft.MediaCenter;
using Microsoft.MediaCenter.Hosting;
using Microsoft.MediaCenter.UI;
using System.Reflection;
using JaltaVex;

namespace TVTonicMCE
{
    public class CategoryCollection : ArrayListDataSet
    {
        public CategoryCollection()
            : base()
        {
        }
    }

    public sealed class AddIn : MarshalByRefObject, IAddInModule, IAddInEntryPoint
    {
        public void Initialize(Dictionary<string, object> appInfo, Dictionary<string, object> entryPointInfo)
        {
        }

        public void Uninitialize()
        {
            // Uses the same singleton that Launch configured, so this ends the session Launch
            // started.
            TVTonicManager.Current.Rundown(true);
        }

        /// <summary>
        /// Trims the ID, then drops its first and last characters only if a '{' and a '}' both
        /// occur somewhere in it; otherwise it returns an empty string, which Launch treats as no
        /// ID. Example: " {ABC} " becomes "ABC".
        /// </summary>
        private string CleanUpId(string id)
        {
            id = id.Trim();
            int lb = id.IndexOf("{");
            int rb = id.IndexOf("}");
            if (lb == -1 || rb == -1)
            {
                return "";
            }
            id = id.Substring(1, id.Length - 2);
            return id;
        }

        /// <summary>
        /// Activation is read from a custom property named after the ID, so ID "X" reads
        /// "X_Activated". The result is true only if that property exists and is non-null, its
        /// LongValue is non-zero, and both the screen name and the screen name ID are non-empty.
        /// </summary>
        private bool IsActivated(JaltaVex.CRSSMgr rssMgr, string appId)
        {
            string appIdEx = string.Format("{0}_Activated", appId);

            if (rssMgr.CustomProperties.PropertyExists(appIdEx))
            {
                JaltaVex.CCustomProperty activatedProp = (JaltaVex.CCustomProperty)rssMgr.CustomProperties[appIdEx];
                if (activatedProp != null)
                {
                    return (rssMgr.ScreenNameId != "" && rssMgr.ScreenName != "" && activatedProp.LongValue != 0);
                }
            }
            return false;
        }
       
        public void Launch(AddInHost oHost)
        {
            try
            {
                JaltaVex.CRSSMgr rssmgr = (JaltaVex.CRSSMgr)Shrek.GetClientPlugIn("RSSMgr");
                if (rssmgr == null)
                {
                    oHost.MediaCenterEnvironment.Dialog("TVTonic is not running.", "Error", DialogButtons.Ok, 5000, true);
                    return;
                }

                string appId = 
                    (string)oHost.ApplicationContext.ApplicationInfo["ID"];

                TVTonicManager.Current.ApplicationId = appId.Substring(1, appId.Length - 2);

                try
                {
                    // Registering this process ID is best effort; a failure is only logged.
                    TVTonicManager.Current.RSSMgr.CurrentMediaCenterApp = System.Diagnostics.Process.GetCurrentProcess().Id;
                }
                catch (Exception exx)
                {
                    TVTonicManager.Current.Log.Error(string.Format("Failed to register application instance with TVTonic Service {0}", exx.Message));
                }

                string clientPath = Path.Combine(Shrek.CacheDir,
                    string.Format(@"Services\{0}\InterfaceMCML",
                    TVTonicManager.Current.ApplicationId));

                if (!Directory.Exists(clientPath))
                {
                    oHost.MediaCenterEnvironment.Dialog("Missing interface", "Error", DialogButtons.Ok, 5000, true);
                    return;
                }

                // Making this folder the current directory lets the relative "ActivateApp.xml"
                // load below resolve inside it.
                Directory.SetCurrentDirectory(clientPath);

                if (!IsActivated(rssmgr, TVTonicManager.Current.ApplicationId))
                {
                    try
                    {
                        System.Xml.XmlDocument xdocActivate = new System.Xml.XmlDocument();
                        xdocActivate.Load("ActivateApp.xml");

                        System.Xml.XmlNode appNode = xdocActivate.SelectSingleNode("/application");
                        System.Xml.XmlNode entryPointNode = xdocActivate.SelectSingleNode("/application/entrypoint");

                        // If either node or either ID is missing, the method returns without
                        // showing a dialog. Only an exception reaches the error dialog after the
                        // catch.
                        if (appNode != null && entryPointNode != null)
                        {
                            string applicationId = CleanUpId(appNode.Attributes["id"].Value);
                            string entryPointId = CleanUpId(entryPointNode.Attributes["id"].Value);

                            if (applicationId != "" && entryPointId != "")
                            {
                                Guid gAppId = new Guid(applicationId);
                                Guid gEntryId = new Guid(entryPointId);
                                TVTonicManager.Current.LaunchEntryPointNoKill(gAppId, gEntryId);
                            }
                        }
                        return;
                    }
                    catch (Exception exx)
                    {
                        Trace.WriteLine(string.Format("Launch : {0}", exx.Message));
                    }
                    oHost.MediaCenterEnvironment.Dialog("Could not activate application.", "Error", DialogButtons.Ok, 5000, true);
                    return;
                }

                // Default pages: Intro.mcml while the client runs and Trouble.mcml when it stops.
                TVTonicManager.Current.ClientRunningPage = "file://" + Path.Combine(clientPath, "Intro.mcml");
                TVTonicManager.Current.ClientStoppedPage = "file://" + Path.Combine(clientPath, "Trouble.mcml");

                Microsoft.Win32.RegistryKey rkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Brabevex\\WXExplorer", true);
                if (rkey != null)
                {
                    // A TestPath value points the running page at that file and makes its folder
                    // current. Deleting the value afterwards limits the override to one launch. If
                    // the file's folder does not exist, the value stays in place.
                    string cliPath = (string)rkey.GetValue("TestPath");
                    if (cliPath != null)
                    {
                        clientPath = Path.GetDirectoryName(cliPath);
                        if (Directory.Exists(clientPath))
                        {
                            Directory.SetCurrentDirectory(clientPath);
                            string fileName = Path.GetFileName(cliPath);
                            TVTonicManager.Current.ClientRunningPage = "file://" + Path.Combine(clientPath, fileName);
                            TVTonicManager.Current.ClientStoppedPage = "file://" + Path.Combine(clientPath, "Trouble.mcml");

                            rkey.DeleteValue("TestPath");
                        }
                    }
                    rkey.Close();
                }

                // Runs only after the application ID and both pages are set.
                TVTonicManager.Current.Launch();

            }
            catch (Exception ex)
            {
                // Any failure above that is not handled earlier is shown to the user as its
                // exception message.
                oHost.MediaCenterEnvironment.Dialog(ex.Message, "Error", DialogButtons.Ok, 5000, true);
            }
        }
    }
}
