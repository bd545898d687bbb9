using System;
using System.IO;
using System.Linq;
using System.Threading;
using JaltaVex;
using Microsoft.MediaCenter.Hosting;
using Microsoft.MediaCenter.UI;
using Microsoft.Win32;
using TVTonicMCE;
using Xunit;

namespace Tests
{
    /// The add-in as Media Center loads it, on the application thread, with the service's cache
    /// folder of the test's own; what Media Center shows is read from the console that its stand-in
    /// prints on. The activation check stays in force: what lies behind it starts at the manager.
    [Collection("Service")]
    public class AddInTests : IDisposable
    {
        private const string APP_ID = "3ce592ef-7b76-4173-bd71-3de329a15148";
        private readonly string m_sCacheDir = Path.Combine(Path.GetTempPath(), "addin-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string m_sInterfaceDir;
        private readonly StringWriter m_oConsole = new StringWriter();
        private readonly TextWriter m_oOldConsole = Console.Out;
        private readonly object m_oOldCacheDir;

        public AddInTests()
        {
            m_sInterfaceDir = Path.Combine(m_sCacheDir, "Services", APP_ID, "InterfaceMCML");
            Directory.CreateDirectory(m_sCacheDir);
            using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Brabevex\TVTonic\Cache"))
            {
                m_oOldCacheDir = oKey.GetValue("CACHEDIR");
                oKey.SetValue("CACHEDIR", m_sCacheDir);
            }
            WXHost.CHostMgr.Start();
            AddInHost.Current.ApplicationContext.ApplicationInfo["ID"] = "{" + APP_ID + "}";
            Console.SetOut(TextWriter.Synchronized(m_oConsole));
        }

        public void Dispose()
        {
            Application.InvokeAndWait(() => TVTonicManager.Current.Rundown(true));
            Console.SetOut(m_oOldConsole);
            using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Brabevex\TVTonic\Cache"))
            {
                if (m_oOldCacheDir == null)
                    oKey.DeleteValue("CACHEDIR");
                else
                    oKey.SetValue("CACHEDIR", m_oOldCacheDir);
            }
            Directory.Delete(m_sCacheDir, true);
        }

        // J1: no feed manager, because the service does not run.
        [Fact]
        public void LaunchWithoutTheServiceSaysItIsNotRunning()
        {
            WXHost.CHostMgr.Stop();
            Launch();
            Assert.Equal(new[] { "Media Center: dialog \"Error\": TVTonic is not running. [Ok]" }, Shown());
        }

        // J1: the service has no interface folder for this application.
        [Fact]
        public void LaunchWithoutTheInterfaceFolderSaysItIsMissing()
        {
            Launch();
            Assert.Equal(new[] { "Media Center: dialog \"Error\": Missing interface [Ok]" }, Shown());
        }

        // J1: not activated, so the activation application of ActivateApp.xml starts instead of
        // the running page.
        [Fact]
        public void LaunchNotActivatedStartsTheActivationEntryPoint()
        {
            Interface("<application id=\"{fd9d6ef4-2c3a-4c3a-a63b-185f5b6e13dd}\"><entrypoint id=\"{ee757544-b9d4-49c8-922b-a8f27b20468f}\"/></application>");
            Launch();
            Assert.Equal(new[] { "Media Center: entry point {ee757544-b9d4-49c8-922b-a8f27b20468f} of application {fd9d6ef4-2c3a-4c3a-a63b-185f5b6e13dd}" }, Shown());
        }

        // J1: not activated, and ActivateApp.xml names no application that can be started.
        [Fact]
        public void LaunchNotActivatedWithABadActivateAppSaysItCannotActivate()
        {
            Interface("<application id=\"{fd9d6ef4}\"><entrypoint id=\"{ee757544-b9d4-49c8-922b-a8f27b20468f}\"/></application>");
            Launch();
            Assert.Equal(new[] { "Media Center: dialog \"Error\": Could not activate application. [Ok]" }, Shown());
        }

        // J1 behind the activation check: the manager's launch shows the running page, and the
        // stopped page when the service stops.
        [Fact]
        public void ManagerLaunchShowsTheRunningPageThenTheStoppedPage()
        {
            TVTonicManagerImpl oManager = TVTonicManager.Current;
            oManager.ClientRunningPage = "file://" + Path.Combine(m_sInterfaceDir, "Intro.mcml");
            oManager.ClientStoppedPage = "file://" + Path.Combine(m_sInterfaceDir, "Trouble.mcml");
            Application.InvokeAndWait(oManager.Launch);
            Assert.Equal(new[] { "Media Center: page " + oManager.ClientRunningPage }, Shown());

            WXHost.CHostMgr.Stop();
            Assert.True(SpinWait.SpinUntil(() => Shown().Length == 2, 5000));
            Assert.Equal("Media Center: page " + oManager.ClientStoppedPage, Shown()[1]);
        }

        // The service's events reach the channel's wrapper on the application thread: a channel
        // added joins the subscribed list, and a channel removed leaves it and the registry.
        [Fact]
        public void ServiceEventsReachTheChannelWrappers()
        {
            TVTonicManagerImpl oManager = TVTonicManager.Current;
            oManager.ApplicationId = APP_ID;
            Application.InvokeAndWait(oManager.Launch);
            Assert.Equal(0, SubscribedCount());

            CRSSMgr oRSSMgr = oManager.RSSMgr.Object;
            CRSSFeed oFeed = oRSSMgr.SubscribeFeed("", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "vjfeed.xml"), "", false, true, false, "", "", "", oManager.Program, "");
            int[] aIds = oFeed.Channels.Cast<CRSSChannel>().Select(o => o.RSSChannelId).ToArray();
            Assert.True(SpinWait.SpinUntil(() => SubscribedCount() == aIds.Length, 5000));
            Application.InvokeAndWait(delegate
            {
                Assert.Equal(aIds.Select(n => oManager.GetWrapper(n, null)), Enumerable.Range(0, aIds.Length).Select(i => oManager.SubscribedChannels[i]).OrderBy(o => ((RSSChannel)o).RSSChannelId));
            });

            oRSSMgr.UnsubscribeFeed(oFeed);
            Assert.True(SpinWait.SpinUntil(() => SubscribedCount() == 0, 5000));
            Application.InvokeAndWait(() => Assert.Null(oManager.GetWrapper(aIds[0], null)));
        }

        // J9: the versions report and the user agent built from it.
        [Fact]
        public void VersionsAndTheUserAgent()
        {
            using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Brabevex\TVTonic"))
            {
                oKey.SetValue("Version", "4.2.17");
            }
            try
            {
                Version oMediaCenter = AddInHost.Current.MediaCenterEnvironment.Version;
                Assert.Equal("4.2.17", Versions.ClientVersion);
                Assert.Equal(oMediaCenter.Major + "." + oMediaCenter.Minor, Versions.MediaCenterVersion);
                Assert.StartsWith(typeof(AddIn).Assembly.GetName().Version.ToString(3), Versions.AssemblyVersion);
                Assert.Equal(string.Format("TVTonicMCE/{0} (Media Center {1}; {2}; TVTonic 4.2.17)", Versions.AssemblyVersion, Versions.MediaCenterVersion, Versions.OperatingSystemVersion.Trim()), TVTonicManager.Current.UserAgent);
            }
            finally
            {
                using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Brabevex\TVTonic"))
                {
                    oKey.DeleteValue("Version");
                }
            }
        }

        private void Launch()
        {
            AddIn oAddIn = new AddIn();
            Application.InvokeAndWait(() => oAddIn.Launch(AddInHost.Current));
        }

        // The service's interface folder for the application, with the activation file given.
        private void Interface(string sActivateApp)
        {
            Directory.CreateDirectory(m_sInterfaceDir);
            File.WriteAllText(Path.Combine(m_sInterfaceDir, "ActivateApp.xml"), sActivateApp);
            File.WriteAllText(Path.Combine(m_sInterfaceDir, "Intro.mcml"), "<Mcml/>");
        }

        private string[] Shown()
        {
            return m_oConsole.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        private int SubscribedCount()
        {
            int nCount = -1;
            Application.InvokeAndWait(() => nCount = TVTonicManager.Current.SubscribedChannels.Count);
            return nCount;
        }
    }
}
