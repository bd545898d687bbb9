// The short program that does Media Center's part for the add-in: the service's cache folder from
// the command line is written where the service's installer puts it, the service is started on it
// (no folder, no service), and the add-in is loaded and launched on the application thread under
// its application id. Enter, or the end of input, unloads it.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.MediaCenter.Hosting;
using Microsoft.MediaCenter.UI;
using Microsoft.Win32;
using TVTonicMCE;

namespace Host
{
	public static class Program
	{
		private const string APPLICATION_ID = "{3ce592ef-7b76-4173-bd71-3de329a15148}";

		public static void Main(string[] args)
		{
			string sCacheDir = Path.GetFullPath(args[0]);
			using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Brabevex\TVTonic\Cache"))
			{
				oKey.SetValue("CACHEDIR", sCacheDir);
			}
			if (Directory.Exists(sCacheDir))
				WXHost.CHostMgr.Start();
			else
				WXHost.CHostMgr.Stop();

			AddInHost.Current.ApplicationContext.ApplicationInfo["ID"] = APPLICATION_ID;
			AddIn oAddIn = new AddIn();
			oAddIn.Initialize(AddInHost.Current.ApplicationContext.ApplicationInfo, new Dictionary<string, object>());
			Application.InvokeAndWait(() => oAddIn.Launch(AddInHost.Current));
			Console.WriteLine("Host: Enter unloads the add-in.");
			Console.ReadLine();
			Application.InvokeAndWait(() => oAddIn.Uninitialize());
		}
	}
}
