using System;
using System.Collections.Generic;
using System.Threading;
using log4net;
using Microsoft.MediaCenter;
using Microsoft.MediaCenter.Hosting;
using Microsoft.MediaCenter.UI;

using JaltaVex;

namespace VideoJock
{
	//---------------------------------------------------------------------------
	/// <summary>
	/// The playback controller: plays an item, or a channel's items one after another, through
	/// Media Center, and follows Media Center's transport into the playing command's Tick. Its
	/// settings are the feed manager's custom properties of the same names.
	/// </summary>
	public class VJ
	{
		public enum VJPlayState
		{
			playStateStopped,
			playStatePaused,
			playStatePlaying,
			playStateBuffering,
			playStateFinished,
			playStateUndefined
		};

		public enum SortDirection
		{
			ASC,
			DESC
		};

		static VJ m_current = new VJ();
		static readonly ILog m_log = LogManager.GetLogger( typeof(VJ) );
		// The transport is also read this often, for the banner times and the tracking records
		const int TICK_INTERVAL = 1000;

		VJCmd m_currentCmd = null;
		// Until the transport plays the command's media, its state is still the previous media's
		bool m_cmdStarted = false;
		int m_currentChannelId = 0;
		string m_userAgent = "TVTonic VideoJock/" + typeof(VJ).Assembly.GetName().Version;
		MediaTransport m_transport = null;
		System.Threading.Timer m_timer = null;
		Dictionary<string, DateTime> m_lastPerformed = new Dictionary<string, DateTime>();

		/// <summary>
		/// The banner to show beside the video, null to hide it; raised on the application thread.
		/// </summary>
		public event Action<CompanionBanner> DisplayCompanionBanner;
		/// <summary>
		/// The command whose item now plays (its ItemId; the channel is CurrentChannelId), null when
		/// nothing plays any more.
		/// </summary>
		public event Action<VJCmd> Playing;

		//-----------------------------------------------------------------------
		private VJ()
		{
		}

		//-----------------------------------------------------------------------
		public static VJ Current
		{
			get { return m_current; }
		}

		//-----------------------------------------------------------------------
		public void Debug( string message )
		{
			m_log.Debug( message );
		}

		//-----------------------------------------------------------------------
		public void Info( string message )
		{
			m_log.Info( message );
		}

		//-----------------------------------------------------------------------
		public void Warning( string message )
		{
			m_log.Warn( message );
		}

		//-----------------------------------------------------------------------
		public void Error( string message )
		{
			m_log.Error( message );
		}

		//-----------------------------------------------------------------------
		// HRESULT_FROM_WIN32(ERROR_NOT_FOUND)
		public int CsrE_NamedObjectNotFound
		{
			get { return unchecked( (int)0x80070490 ); }
		}

		//-----------------------------------------------------------------------
		public string UserAgent
		{
			get { return m_userAgent; }
			set { m_userAgent = value; }
		}

		//-----------------------------------------------------------------------
		public int CurrentChannelId
		{
			get { return m_currentChannelId; }
		}

		//-----------------------------------------------------------------------
		public int PreviewChannelId
		{
			get { return LongSetting( "PreviewChannelId", 0 ); }
		}

		//-----------------------------------------------------------------------
		public string ItemSortProperty
		{
			get
			{
				CCustomProperty property = Setting( "ItemSortProperty" );
				return property != null ? property.StringValue : "PubDate";
			}
		}

		//-----------------------------------------------------------------------
		public SortDirection ItemSortDirection
		{
			get { return (SortDirection)LongSetting( "ItemSortDirection", (int)SortDirection.DESC ); }
		}

		//-----------------------------------------------------------------------
		// Seconds between the updates of a playback record, and without one before it times out
		public int TrackingInterval
		{
			get { return LongSetting( "TrackingInterval", 60 ); }
		}

		//-----------------------------------------------------------------------
		public int TrackingTimeOut
		{
			get { return LongSetting( "TrackingTimeOut", 300 ); }
		}

		//-----------------------------------------------------------------------
		// Seconds played after which an item counts as watched; 0 leaves it to the item's end
		public int TouchedTime
		{
			get { return LongSetting( "TouchedTime", 0 ); }
		}

		//-----------------------------------------------------------------------
		public bool OnlyPlayLocal
		{
			get { return LongSetting( "OnlyPlayLocal", 0 ) != 0; }
		}

		//-----------------------------------------------------------------------
		private CCustomProperty Setting( string name )
		{
			if ( !Shrek.RSSMgrCustomPropertyExists( name ) ) return null;
			return Shrek.GetRSSMgrCustomProperty( name );
		}

		//-----------------------------------------------------------------------
		private int LongSetting( string name, int defaultValue )
		{
			CCustomProperty property = Setting( name );
			return property != null ? property.LongValue : defaultValue;
		}

		//-----------------------------------------------------------------------
		public void SetLastPerformed( string block, DateTime when )
		{
			m_lastPerformed[block] = when;
		}

		//-----------------------------------------------------------------------
		public void FireDisplayCompanionBannerEvent( CompanionBanner banner )
		{
			if ( banner != null )
			{
				// The impression pixel is hit off the application thread
				ThreadPool.QueueUserWorkItem( delegate { banner.HitTrackingURL(); } );
			}
			if ( DisplayCompanionBanner != null ) DisplayCompanionBanner( banner );
		}

		//-----------------------------------------------------------------------
		public void PlayItem( int itemId )
		{
			CRSSItem item = (CRSSItem)Shrek.GetClientObject( itemId );
			if ( item == null )
			{
				Error( String.Format( "VJ.PlayItem Item-{0}: Can't find item", itemId ) );
				return;
			}
			// The command tracks the item under its own channel; one that can't play leaves the
			// playing item, and its channel, as they were
			int channelId = m_currentChannelId;
			m_currentChannelId = item.Channel.RSSChannelId;
			if ( !Start( itemId ) ) m_currentChannelId = channelId;
		}

		//-----------------------------------------------------------------------
		// Channel 0 stops playback.
		public void PlayChannel( int channelId )
		{
			m_currentChannelId = channelId;
			PlayFrom( ChannelItems(), 0 );
		}

		//-----------------------------------------------------------------------
		public void PlayNextItem()
		{
			CRSSItemCollection items = ChannelItems();
			int itemId = m_currentCmd != null ? m_currentCmd.ItemId : 0;
			int index = 0;
			for ( int i = 0; items != null && i < items.Count; i++ )
			{
				if ( items.ItemByIndex( i ).RSSItemId == itemId ) index = i + 1;
			}
			PlayFrom( items, index );
		}

		//-----------------------------------------------------------------------
		// The items of the current channel that are not deleted, in the play order; null for none.
		private CRSSItemCollection ChannelItems()
		{
			if ( m_currentChannelId == 0 ) return null;
			CRSSChannel channel = (CRSSChannel)Shrek.GetClientObject( m_currentChannelId );
			if ( channel == null ) return null;
			return channel.get_ItemsFiltered( 1, ItemSortProperty, ItemSortDirection == SortDirection.ASC ? 1 : 0 );
		}

		//-----------------------------------------------------------------------
		// Plays the first item from index on that opens; when none does, playback stops.
		private void PlayFrom( CRSSItemCollection items, int index )
		{
			for ( ; items != null && index < items.Count; index++ )
			{
				if ( Start( items.ItemByIndex( index ).RSSItemId ) ) return;
			}
			VJCmd cmd = m_currentCmd;
			m_currentCmd = null;
			if ( cmd != null )
			{
				try
				{
					cmd.Stop();
				}
				catch ( Exception e )
				{
					Error( String.Format( "VJ Stop Item-{0}: {1}", cmd.ItemId, e.Message ) );
				}
				Close( cmd );
			}
			if ( Playing != null ) Playing( null );
		}

		//-----------------------------------------------------------------------
		// Opens a command for the item, which starts its playback; once it plays, the previous
		// command is closed. A command that fails to open is closed at once.
		private bool Start( int itemId )
		{
			CmdPlayItem cmd = new CmdPlayItem( this );
			cmd.ItemId = itemId;
			try
			{
				cmd.AddBanners( (CRSSItem)Shrek.GetClientObject( itemId ) );
				if ( cmd.Open( false ) )
				{
					m_cmdStarted = false;
					VJCmd previous = m_currentCmd;
					m_currentCmd = cmd;
					if ( previous != null ) Close( previous );
					Follow();
					if ( Playing != null ) Playing( cmd );
					return true;
				}
			}
			catch ( Exception e )
			{
				Error( String.Format( "VJ Open Item-{0}: {1}", itemId, e.Message ) );
			}
			Close( cmd );
			return false;
		}

		//-----------------------------------------------------------------------
		private void Close( VJCmd cmd )
		{
			try
			{
				cmd.Close();
			}
			catch ( Exception e )
			{
				Error( String.Format( "VJ Close Item-{0}: {1}", cmd.ItemId, e.Message ) );
			}
		}

		//-----------------------------------------------------------------------
		// Follows the transport from the first play on: each change of it, and the timer, tick the
		// command on the application thread.
		private void Follow()
		{
			if ( m_transport != null ) return;
			m_transport = AddInHost.Current.MediaCenterEnvironment.MediaExperience.Transport;
			m_transport.PropertyChanged += delegate { OnTick( null ); };
			m_timer = new System.Threading.Timer( delegate { Application.DeferredInvoke( OnTick ); }, null, TICK_INTERVAL, TICK_INTERVAL );
		}

		//-----------------------------------------------------------------------
		private void OnTick( object args )
		{
			VJCmd cmd = m_currentCmd;
			if ( cmd == null ) return;
			VJPlayState state = ToVJPlayState( m_transport.PlayState );
			double position = m_transport.Position.TotalSeconds;
			double duration = m_transport.Duration.TotalSeconds;
			// Media Center can report a finished item as stopped at its end
			if ( state == VJPlayState.playStateStopped && duration > 0 && position >= duration )
			{
				state = VJPlayState.playStateFinished;
			}
			if ( !m_cmdStarted )
			{
				if ( state != VJPlayState.playStatePlaying && state != VJPlayState.playStateBuffering ) return;
				m_cmdStarted = true;
			}
			try
			{
				cmd.Tick( state, position, duration );
			}
			catch ( Exception e )
			{
				Error( String.Format( "VJ Tick Item-{0}: {1}", cmd.ItemId, e.Message ) );
			}
			if ( state == VJPlayState.playStateFinished )
			{
				PlayNextItem();
			}
			else if ( state == VJPlayState.playStateStopped )
			{
				// The viewer stopped playback
				PlayFrom( null, 0 );
			}
		}

		//-----------------------------------------------------------------------
		private static VJPlayState ToVJPlayState( PlayState state )
		{
			switch ( state )
			{
				case PlayState.Stopped:
					return VJPlayState.playStateStopped;
				case PlayState.Paused:
					return VJPlayState.playStatePaused;
				case PlayState.Playing:
					return VJPlayState.playStatePlaying;
				case PlayState.Buffering:
					return VJPlayState.playStateBuffering;
				case PlayState.Finished:
					return VJPlayState.playStateFinished;
				default:
					return VJPlayState.playStateUndefined;
			}
		}
	}
}
