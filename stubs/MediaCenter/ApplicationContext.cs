// Stands in for Media Center: the running add-in's registration (ApplicationInfo, whose "ID" the
// host example fills in), the pages it goes to and the entry points it launches, which are printed
// on the console.
using System;
using System.Collections.Generic;

namespace Microsoft.MediaCenter.Hosting
{
    public class ApplicationContext
    {
        private Dictionary<string, object> m_oApplicationInfo = new Dictionary<string, object>();

        public Dictionary<string, object> ApplicationInfo
        {
            get { return m_oApplicationInfo; }
        }

        public void GoToPage(string sSource)
        {
            Console.WriteLine("Media Center: page {0}", sSource);
        }

        public void LaunchEntryPoint(Guid gApplicationId, Guid gEntryPointId)
        {
            Console.WriteLine("Media Center: entry point {0:B} of application {1:B}", gEntryPointId, gApplicationId);
        }
    }
}
