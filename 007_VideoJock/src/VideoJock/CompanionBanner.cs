/*
 * Holds one companion banner's image URL, timing window and descriptive fields, and decides from
 * elapsed play seconds whether it should be on screen. CmdPlayItem builds these from a
 * CRSSItemBanner or from explicit values, sorts them by Start, asks ShouldDisplayImage on each
 * tick and sets Displayed when it shows one. HitTrackingURL sends a GET to the tracking URL and
 * discards the reply.
 */
using System;
using System.IO;
using System.Net;

using client.player;

using WXCacheMgr;
using WXObjectStore;
using JaltaVex;

namespace VideoJock
{
	//---------------------------------------------------------------------------
	public class CompanionBanner
	{
		string m_medium;
		string m_type;
		string m_itemGUID;
		string m_position;
		string m_provider;
		string m_region;
		string m_url;
		string m_trackingUrl;
		string m_clickThruCmd;
		bool   m_displayed;
		/// <summary>
		/// Start and Duration are whole seconds, compared with the elapsed play seconds that
		/// CmdPlayItem passes to ShouldDisplayImage.
		/// </summary>
		int    m_start;
		int    m_duration;
		object m_tag;
	
		//-----------------------------------------------------------------------
		public CompanionBanner( string url, CRSSItemBanner banner )
		{
			// Every field, including the GUID that CmdPlayItem tracks, is copied from the
			// CRSSItemBanner; the tag stays null.
			m_displayed = false;
			m_url = url;
			m_start = banner.Start;
			m_duration = banner.Duration;
			m_clickThruCmd = banner.ClickThruCmd;
			m_trackingUrl = banner.TrackingUrl;
			m_region = banner.Region;
			m_provider = banner.Provider;
			m_position = banner.Position;
			m_itemGUID = banner.ItemGUID;
			m_type = banner.Type;
			m_medium = banner.Medium;
			m_tag = null;
		}

		//-----------------------------------------------------------------------
		public CompanionBanner(string url, string clickThruCmd, string trackingUrl, int start, int duration, object tag)
		{
			// Sets only the URL, timing, click command, tracking URL and tag; ItemGUID, Region and
			// the other descriptive properties stay null.
			m_displayed = false;
			m_url = url; 
			m_start = start; 
			m_duration = duration; 
			m_clickThruCmd = clickThruCmd; 
			m_trackingUrl = trackingUrl;
			m_tag = tag;
		}
	
		//-----------------------------------------------------------------------
		public bool ShouldDisplayImage( double playTime )
		{
			// A start of 0 with duration 0 shows for the whole play. A start of 0 with a duration
			// shows from 0 through the duration.
			if ( this.Start == 0 )
			{
				if ( this.Duration == 0 )
				{
					return true;
				}
				else
				{
					return playTime <= this.Duration;
				}
			}
			else
			{
				// A nonzero Start uses an inclusive window. With Start 30 and Duration 10, 30
				// through 40 seconds return true, while 29.9 and 40.1 return false.
				return ( playTime >= this.Start && playTime <= ( this.Start + this.Duration ) );
			}
		}

		//---------------------------------------------------------------------------
		public void HitTrackingURL()
		{ 
			if ( this.TrackingUrl != "" )
			{
				string url = "";
				HttpWebResponse res = null;
				try
				{
					// Every [timestamp] token is replaced with the current DateTime ticks, so each
					// request gets a distinct URL.
					url = m_trackingUrl.Replace( "[timestamp]", String.Format("{0}", System.DateTime.Now.Ticks) );
					VJ.Current.Info( String.Format( "Tracking Pixel: {0}", url ) );
					HttpWebRequest req = (HttpWebRequest) WebRequest.Create( url );
					req.Method            = System.Net.WebRequestMethods.Http.Get;
					req.UserAgent         = VJ.Current.UserAgent;
					// Waits at most 10 seconds; errors, timeouts included, are logged rather than
					// passed to the caller.
					req.Timeout           = 10 * 1000;
					req.ContentType       = "text/xml";
					req.KeepAlive         = false;
					req.ProtocolVersion   = HttpVersion.Version11;
					req.ContentLength     = 0;
					res                   = (HttpWebResponse) req.GetResponse();
					Stream resStream      = res.GetResponseStream();
					StreamReader reader   = new StreamReader(resStream);
					// The body is read to the end and thrown away; only the request itself
					// matters.
					reader.ReadToEnd();
					reader.Close();
					resStream.Close();
					res.Close();
				}
				catch ( Exception e )
				{
					VJ.Current.Error( String.Format("Tracking Pixel Error {0} '{1}'", e.Message, url ) );
				}
				finally
				{
					// The response is closed even when reading its body fails.
					if ( res != null ) res.Close();
				}
			}
		}
	
		public string Medium { get { return m_medium; } } 
		public string Type   { get { return m_type; } }
		public string ItemGUID { get { return m_itemGUID; } }
		public string Position { get { return m_position; } }
		public string Provider { get { return m_provider; } }
		public string Region { get { return m_region; } }
		public string Url    { get { return m_url; } }
		public string TrackingUrl { get { return m_trackingUrl; } } 
		public string ClickThruCmd { get { return m_clickThruCmd; } } 
		public bool Displayed { get { return m_displayed; } set { m_displayed = value; } }
		public int Start { get { return m_start; } }
		public int Duration { get { return m_duration; } }
		public object Tag { get { return m_tag; } }
	}
}
