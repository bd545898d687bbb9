// Stand-in for the ad server that 003_client (TalritorServiceImpl, ClientImpl) calls over HTTP.
// It serves a folder on 127.0.0.1 and computes nothing of the library's: the play list for a
// content is the file "<content_id>.xml" in that folder, any other path is the file at that path,
// and a request with no such file gets an empty 200 (connectivity probe, trackers, beacons).
using System;
using System.IO;
using System.Net;

namespace AdServer
{
	public class AdServer
	{
		private HttpListener m_oListener = new HttpListener();
		private string m_sFolder;

		public AdServer(int nPort, string sFolder)
		{
			m_sFolder = sFolder;
			m_oListener.Prefixes.Add("http://127.0.0.1:" + nPort + "/");
			m_oListener.Start();
		}

		public static void Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("usage: AdServer.exe <port> <folder>");
				return;
			}
			AdServer oServer = new AdServer(int.Parse(args[0]), args[1]);
			Console.WriteLine("ad server on http://127.0.0.1:" + args[0] + "/ serving " + Path.GetFullPath(args[1]));
			while (true)
			{
				oServer.Answer(oServer.m_oListener.GetContext());
			}
		}

		private void Answer(HttpListenerContext oContext)
		{
			HttpListenerRequest oRequest = oContext.Request;
			Console.WriteLine(oRequest.Url.AbsolutePath + oRequest.Url.Query);
			string sFile;
			if (oRequest.Url.AbsolutePath == "/dynamic_ad_playlist.xml")
			{
				string sContentId = oRequest.QueryString["content_id"];
				sFile = sContentId == null ? null : Path.Combine(m_sFolder, sContentId + ".xml");
			}
			else
			{
				sFile = Path.Combine(m_sFolder, oRequest.Url.AbsolutePath.TrimStart('/'));
			}
			byte[] aBody = sFile != null && File.Exists(sFile) ? File.ReadAllBytes(sFile) : new byte[0];
			oContext.Response.ContentLength64 = aBody.Length;
			oContext.Response.OutputStream.Write(aBody, 0, aBody.Length);
			oContext.Response.Close();
		}
	}
}
