/*
 * Builds four version strings about the client PC for display or reporting: the installed client
 * version from the registry, the Media Center version cut to major.minor, this assembly's product
 * version, and a readable OS name with its service pack. Each static getter works alone, shares no
 * state with the others and can be read in any order. Each one catches any exception, logs the
 * message through TVTonicManager.Current.Log.Info, and returns "N/A" instead of throwing.
 */
using System;
using System.Windows.Forms;
using Microsoft.MediaCenter;
using Microsoft.MediaCenter.Hosting;
using Microsoft.MediaCenter.UI;
using System.Reflection;
using System.Diagnostics;
using Microsoft.Win32;

namespace TVTonicMCE
{
    public class Versions
    {
        /// <summary>
        /// UMX client version as stored on client PC registry
        /// </summary>
        public static string ClientVersion
        {
            get
            {
                // Stays "N/A" when the subkey does not exist, because the if below is then
                // skipped.
                string strResult = "N/A";

                // see if we can retrieve the version number from the client PC registry
                try
                {
                    // Opens the subkey read-only under HKEY_LOCAL_MACHINE, so the value is per
                    // machine, not per user.
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Brabevex\TVTonic");
                    if (key != null)
                    {
                        // GetValue returns null when the value is missing, so the result is then
                        // null, not "N/A". A non-string value makes the cast throw, which the
                        // catch turns into "N/A".
                        strResult = (string)key.GetValue("Version");
                        key.Close();
                    }
                }
                catch (Exception e)
                {
                    TVTonicManager.Current.Log.Info(string.Format("PlaybackTracker.ClientVersion {0}\n", e.Message));
                    strResult = "N/A";
                }
                return strResult;
            }
        }

        /// <summary>
        /// Media center version (including service pack level) as stored on client PC
        /// </summary>
        public static string MediaCenterVersion
        {
            get
            {
                // Starts empty rather than "N/A", so a version string with fewer than two periods
                // returns "" and only an exception returns "N/A".
                string strResult = "";

                try
                {
                    // get the version string into the plugin assembly
                    string strAssemblyVersion = AddInHost.Current.MediaCenterEnvironment.Version.ToString();

                    // the string is the form: x.x.x.x and we only want x.x
                    // so take everything before the second . of the version string
                    int iFirstPeriod = strAssemblyVersion.IndexOf(".");
                    // For example, "6.1.7600.0" has its first period at index 1 and its second at
                    // index 3, so Substring(0, 3) gives "6.1".
                    if (iFirstPeriod != -1)
                    {
                        int iSecondPeriod = strAssemblyVersion.IndexOf(".", iFirstPeriod + 1);
                        if (iSecondPeriod != -1)
                        {
                            // this is the data we want, strip off the trailing .0.0
                            strResult = strAssemblyVersion.Substring(0, iSecondPeriod);
                        }
                    }
                }
                catch (Exception e)
                {
                     TVTonicManager.Current.Log.Info(string.Format("PlaybackTracker.MediaCenterVersion {0}\n", e.Message));
                     strResult = "N/A";
                }

                return strResult;
            }
        }

        /// <summary>
        /// client app (this plugin's) version as stored within its assembly information
        /// </summary>
        public static string AssemblyVersion
        {
            get
            {
                // Set again in the catch, so an exception that happens after the assignment below
                // cannot leave a partial value.
                string strResult = "N/A";

                try
                {
                    Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                    // Reads the Win32 version resource of the assembly file on disk at
                    // assembly.Location. This is the file's ProductVersion string, not the
                    // AssemblyVersion attribute, so the two can differ.
                    FileVersionInfo fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
                    strResult = fileVersion.ProductVersion.ToString();
                }
                catch (Exception e)
                {
                     TVTonicManager.Current.Log.Info(string.Format("PlaybackTracker.AssemblyVersion {0}\n", e.Message));
                     strResult = "N/A";
                }

                return strResult;
            }
        }

        /// <summary>
        /// Operating system version and service pack level
        /// </summary>
        public static string OperatingSystemVersion
        {
            get
            {
                // Replaced below by a friendly name only when platform, major, minor and, where
                // tested, build all match a known release. Otherwise the generic prefix built from
                // the raw numbers is kept.
                string strOSPrefix = "";
                string strResult = "N/A";
                OperatingSystem os = null;

                try
                {
                    os = System.Environment.OSVersion;
                    // Platform prints as its enum name, so Windows 7 (NT 6.1) gives "Win32NT.6.1".
                    // No case below matches it, so that text is kept.
                    strOSPrefix = string.Format("{0}.{1}.{2}", os.Platform, os.Version.Major, os.Version.Minor);

                    switch (os.Platform)
                    {
                        // The 9x family is told apart by minor version first and then by exact
                        // build. A build not listed keeps the generic prefix.
                        case PlatformID.Win32Windows:
                            // looks like "4.9.0.0" for Win Me.Version Major = 4, Minor = 90 
                            switch (os.Version.Minor)
                            {
                                case 0:
                                    if (os.Version.Build == 950)
                                    {
                                        strOSPrefix = "Windows 95";
                                    }
                                    else if (os.Version.Build == 1111)
                                    {
                                        strOSPrefix = "Windows 95 OSR2";
                                    }
                                    break;
                                case 10:
                                    if (os.Version.Build == 1998)
                                    {
                                        strOSPrefix = "Windows 98";
                                    }
                                    else if (os.Version.Build == 2222)
                                    {
                                        strOSPrefix = "Windows SE";
                                    }
                                    break;
                                case 90:
                                    strOSPrefix = "Windows Me";
                                    break;
                            }
                            break;

                        // The NT family is matched by major version, then minor version, with
                        // exact builds for 4.x and 5.x only.
                        case PlatformID.Win32NT:
                            switch (os.Version.Major)
                            {
                                case 4:
                                    if ((os.Version.Minor == 0) && (os.Version.Build == 1381))
                                    {
                                        strOSPrefix = "Windows NT 4.0";
                                    }
                                    break;
                                case 5:  
                                    switch (os.Version.Minor)
                                    {
                                        case 0:
                                            if (os.Version.Build == 2195)
                                            {
                                                strOSPrefix = "Windows 2000";
                                            }
                                            break;
                                        case 1:
                                            if (os.Version.Build == 2600)
                                            {
                                                strOSPrefix = "Windows XP";
                                            }
                                            break;
                                        case 2:
                                            if (os.Version.Build == 3790)
                                            {
                                                strOSPrefix = "Windows 2003 Server";
                                            }
                                            break;
                                    }
                                    break;
                                // Any 6.0 build is accepted here. Other 6.x minors, and majors
                                // above 6, fall through unchanged.
                                case 6:
                                    if (os.Version.Minor == 0)
                                    {
                                        strOSPrefix = "Windows NT 6.0";
                                    }
                                    break;
                            }
                            break;
                    }

                    // ServicePack is empty when no service pack is installed, which leaves a
                    // trailing space, as in "Windows XP ". Otherwise it gives text such as
                    // "Windows XP Service Pack 2".
                    strResult = string.Format("{0} {1}", strOSPrefix, os.ServicePack);
                }
                catch (Exception e)
                {
                     // Any exception while reading the OS version, including one thrown after the
                     // prefix is built, discards the partial text and returns "N/A".
                     TVTonicManager.Current.Log.Info(string.Format("PlaybackTracker.OperatingSystemVersion {0}\n", e.Message));
                     strResult = "N/A";
                }

                return strResult;
            }
        }
    }
}
