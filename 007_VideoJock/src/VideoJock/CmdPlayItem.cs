/*
 * Plays one RSS item through the VJ player, reports the playback to the RSS manager's tracking
 * records, and shows companion banners timed against the play. Open finds the media path from the
 * cache object of the item's first enclosure. It then uses the item descriptor and the current
 * channel to decide whether to open an item tracking record and of what kind, and starts playback.
 * Banners are loaded through AddBanners or through AddBanner calls placed between
 * AddingBannersStart and AddingBannersCommit, and are sorted by Start. Tick shows and hides
 * banners, refreshes the tracking records and marks the item touched. Close then hides any banner
 * and closes the open records.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using WXHost;
using WXObjectStore;

using JaltaVex;
using WXCacheMgr;

namespace VideoJock
{
	//---------------------------------------------------------------------------
	public class CmdPlayItem : VJCmd
	{
		/// <summary>
		/// Open stores the enum member's name with the performance time, for example
		/// "BUMPER_PREROLL_BLOCK".
		/// </summary>
		public enum BlockType
		{
			ITEM_BLOCK,
			BUMPER_PREROLL_BLOCK,
			BUMPER_POSTROLL_BLOCK,
			TVTONICAD_PREROLL_BLOCK,
			TVTONICAD_POSTROLL_BLOCK
		};
		
		BlockType m_blockType = BlockType.ITEM_BLOCK;
		/// <summary>
		/// Zero means no item record is open; Tick and Close test this value, and a failed update
		/// resets the handle to it.
		/// </summary>
		int m_itemPlaybackHandle = 0; // item main tracking record
		/// <summary>
		/// Set only by Open on a fresh start; the banner, click and Tick tracking calls all go
		/// through it.
		/// </summary>
		CRSSMgr m_rssMgr = null;
		/// <summary>
		/// Banners waiting to be shown, sorted by Start. HideBanner removes each banner once it is
		/// hidden, so a banner shows at most once per play.
		/// </summary>
		List<CompanionBanner> m_banners = new List<CompanionBanner>();
		/// <summary>
		/// Keeps SetTouched from saving the item more than once for this command.
		/// </summary>
		bool m_touchedWasSet = false;
		/// <summary>
		/// The banner now on display, or null; ClickThrough records clicks against it.
		/// </summary>
		public CompanionBanner m_currentBanner = null;
		/// <summary>
		/// Handle of the current banner's tracking record; zero when none is open.
		/// </summary>
		int m_bannerPlaybackHandle = 0;
		TimeSpan m_startPosition = TimeSpan.Zero;

		//-----------------------------------------------------------------------
		public CmdPlayItem(VJ vj) : base(vj)
		{
		}

		//-----------------------------------------------------------------------
		public BlockType ItemBlockType
		{
			get{ return m_blockType; }
			set{ m_blockType = value; }
		}

		//-----------------------------------------------------------------------
		public string ConstructPathName()
		{
			// Returns the local expanded path when the cache status is local, and the URL when it
			// is NAL, remote or localPreferred. It returns an empty string when the status is
			// deployable or any other value, or when a lookup fails, and those failures are
			// logged. Open treats the empty string as "no path".
			CRSSItem item = (CRSSItem)Shrek.GetClientObject( ItemId );
			if ( item != null )
			{
				CRSSEnclosureCollection enclosures = item.Enclosures;
				if ( enclosures.Count >= 1 )
				{
					CRSSEnclosure enclosure = enclosures.EnclosureByIndex(0);
					if ( enclosure != null )
					{
						CCacheObject cache = (CCacheObject)enclosure.CacheObject; 
						if ( cache != null )
						{
							switch( cache.Status )
							{
							case WXCacheMgr.ObjectStatus.deployable:
								return "";
							case WXCacheMgr.ObjectStatus.local:
								return cache.ExpandedLocalPathName;
							case WXCacheMgr.ObjectStatus.NAL:
							case WXCacheMgr.ObjectStatus.remote:
							case WXCacheMgr.ObjectStatus.localPreferred:
								return cache.URL;
							default:
								return "";
							}
						}
						else
						{
							VJ.Error( String.Format( "VJ.PlayItem Item-{0}: Can't get enclosure's cache object\n", ItemId ) );
						}
					}
					else
					{
						VJ.Error( String.Format( "VJ.PlayItem Item-{0}: Can't get first enclosure\n", ItemId ) );
					}
				}
				else
				{
					VJ.Error( String.Format( "VJ.PlayItem Item-{0}: No enclosures\n", ItemId ) );
				}
			}
			else
			{
				VJ.Error( String.Format( "VJ.PlayItem Item-{0}: Can't find item\n", ItemId ) );
			}
			return "";
		}

		//-----------------------------------------------------------------------
		public void AddingBannersStart()
		{
			// Must come before the AddBanner calls, and AddingBannersCommit must follow them, so
			// Tick walks a list sorted by Start.
			m_banners.Clear();
		}

		//-----------------------------------------------------------------------
		public void AddBanner( string url, CRSSItemBanner banner )
		{
			VJ.Current.Debug(String.Format("Add Banner Item={0} '{1}'", ItemId, url));
			m_banners.Add( new CompanionBanner( url, banner ) );
		}

		//-----------------------------------------------------------------------
		public void AddBanner(string url, string clickThruCmd, string trackingUrl, int start, int duration)
		{
			VJ.Current.Debug(String.Format("Add Banner Item-{0} '{1}'", ItemId, url));
			// This overload has no CRSSItemBanner, so ItemGUID, Region and the other descriptive
			// fields of the banner stay null.
			m_banners.Add(new CompanionBanner(url, clickThruCmd, trackingUrl, start, duration, null));
		}

		//-----------------------------------------------------------------------
		public void AddingBannersCommit()
		{
			// List.Sort is not stable, so banners with equal Start may end up in either order.
			m_banners.Sort( new BannerSort() );
			foreach( CompanionBanner banner in m_banners )
			{
				VJ.Current.Debug( String.Format( "Banner {0} start {1} duration {2}", banner.Url, banner.Start, banner.Duration ) );
			}
		}
	
		//-----------------------------------------------------------------------
		private CRSSItem FindItemBanner( string itemGUID )
		{
			try
			{
				// Returns the first matching item from the channels in the order get_Channels
				// gives them. Any exception is logged and gives null, including the one thrown
				// when the plug-in lookup returns null.
				CRSSMgr rssMgr = (CRSSMgr)Shrek.GetClientPlugIn( "RSSMgr" );
				foreach( CRSSChannel channel in rssMgr.get_Channels(1,1,"PubDate", 1) )
				{
					VJ.Current.Debug( String.Format("SEARCHING '{0}'", channel.Title ));
					CRSSItem item = channel.Items.FindExistingItem( itemGUID, "", "" );
					if ( item != null )
					{
						return item;
					}
				}
			}
			catch( Exception e )
			{
				VJ.Error( String.Format("FindItemBanner: GUID '{0}' {1}", itemGUID, e.Message ) );
			}
				return null;
		}
	
		//-----------------------------------------------------------------------
		public void AddBanners( CRSSItem item )
		{
			// Only banners whose item is found and stored locally are added, with that item's
			// expanded local path as the image URL; the others are skipped with a debug message.
			AddingBannersStart();
			foreach( CRSSItemBanner banner in item.Banners )
			{
				CRSSItem bannerItem = FindItemBanner( banner.ItemGUID );
				if ( bannerItem != null )
				{
					if ( bannerItem.IsLocal )
					{
						VJ.Current.Debug( String.Format( "Banner added item '{0}'", banner.ItemGUID ) );
						this.AddBanner( bannerItem.ExpandedLocalPathName, banner );	
					}
					else
					{
						VJ.Current.Debug( String.Format( "Banner not added (not local) item '{0}'", banner.ItemGUID ) );
					}
				}
				else
				{
					VJ.Current.Debug( String.Format( "Can not find banner item '{0}'", banner.ItemGUID ) );
				}
			}
			AddingBannersCommit();
		}

		
		//-----------------------------------------------------------------------
		private CRSSChannel		Channel
		{
			get
			{
				// A channel id of 0 means no current channel, so callers get null and skip
				// channel-based tracking.
				if ( this.VJ.CurrentChannelId == 0 ) return null;
				return (CRSSChannel)Shrek.GetClientObject( this.VJ.CurrentChannelId );
			}
		}

		//-----------------------------------------------------------------------
		public override bool Open( bool resuming )
		{
			if ( !base.Open( resuming ) ) 
			{
				return false;
			}
			// A resume keeps the current path and playback. Only a fresh open with a nonzero
			// ItemId finds a path, opens tracking and calls Play. If the RSSMgr plug-in or the
			// item is not found, Open still returns true without playing here.
			if ( ItemId != 0 && !resuming )
			{
				PathName = ConstructPathName();
				if ( PathName == "" )
				{
					this.VJ.Error( String.Format("Item-{0} does not have a path", ItemId));
					return false;
				}
				
				int		trackingTypeId = 0;
				string	trackedObjectUuid = "";
				m_rssMgr = (CRSSMgr)Shrek.GetClientPlugIn( "RSSMgr" );
				if ( m_rssMgr != null )
				{
					// Open a tracking record for this item
					CRSSItem item = (CRSSItem)Shrek.GetClientObject( ItemId );
					if ( item != null )
					{
						// Check if the deployableObject element as been specied in the
						// descriptor to indicate that we should use the old tracking method
						string descriptor = item.Descriptor;
						// Cleared when the descriptor names a tracking type other than 1, or later
						// when no current channel is known.
						bool   trackItem = true;
						if( descriptor != "" )
						{
							XmlDocument doc = new XmlDocument();
							doc.LoadXml(descriptor);
							XmlNode uuidNode = doc.SelectSingleNode( "ELEMENT/CACHE/UUID");
							XmlNode trackingTypeIdNode = doc.SelectSingleNode( "ELEMENT/CACHE/deployableObjectPlaybackTrackingTypeId");
							if ( uuidNode != null && trackingTypeIdNode != null )
							{
								// Both nodes must exist. The UUID is then kept as the tracked
								// object, and it is used as it stands when idType stays 2.
								trackingTypeId = int.Parse( trackingTypeIdNode.InnerText );
								trackedObjectUuid = uuidNode.InnerText; 
								if ( trackingTypeId != 1 )
								{
									trackItem = false;
								}
							}
						}
						
						CRSSChannel channel = this.Channel;
						if ( channel == null )
						{
							VJ.Error( String.Format("Tracking Error - Item-{0} Could not determine the current channel", this.ItemId ));
							trackItem = false;
						}

						if ( trackItem )
						{
							int sourceId = 0;
							if ( channel.Feed.IsPreview )
							{
								sourceId = 1;
							}
							else if ( PathName.ToUpper().Trim().IndexOf("HTTP://") == 0 || PathName.ToUpper().Trim().IndexOf("HTTPS://") == 0 )
							{
								sourceId = 2;
							}
							else
							{
								sourceId = 0;
							}
							// A streamed source makes Open fail when the VJ allows local playback
							// only.
							if ( sourceId == 2 && this.VJ.OnlyPlayLocal )
							{
								VJ.Warning( String.Format("Item-{0} can not be streamed", this.ItemId ) );
								return false;
							}

							int	idType = 2;
							if ( !channel.Feed.IsTVTonic )
							{
								idType = channel.ServiceUUID == "" ? 3 : 5 ;
							}
							if ( idType == 3 ) trackedObjectUuid = PathName;
							if ( idType == 5 ) trackedObjectUuid = item.ItemGUID;
							string trackingLevel = channel.TrackingLevel.ToUpper();
							// Item tracking needs the channel's tracking level to contain ITEM,
							// compared in upper case. An idType 5 item with a blank GUID is
							// skipped.
							if ( trackingLevel.IndexOf("ITEM") != -1 )
							{
								if ( idType == 5 && trackedObjectUuid.Trim() == "" )
								{
									VJ.Debug( String.Format("Item not tracked: '{0}'", item.Title ) );
								}
								else
								{
									try
									{
										// If the open throws, the handle stays 0 and playback
										// continues without tracking.
										m_itemPlaybackHandle = m_rssMgr.OpenPlaybackRecord(
											idType,
											sourceId,
											trackedObjectUuid,
											channel.ServiceUUID,
											VJ.UserAgent,
											VJ.TrackingInterval,
											VJ.TrackingTimeOut );
									}
									catch( Exception e )
									{
										VJ.Error( String.Format("Error Opening Playback Record: {0}", e.Message ) );
									}
								}
							}
						}
						// Play this item 
						if ( !Play( StartPosition ) )
						{
							VJ.Error( String.Format("Item-{0} Could not be played", ItemId ) );
							return false;
						}
						// Runs only after Play succeeds; playing does not depend on whether a
						// tracking record was opened.
						VJ.SetLastPerformed( m_blockType.ToString(), DateTime.Now );
					}
				}
			}
			return true;
		}
		 
		//-----------------------------------------------------------------------
		public override bool Stop()
		{
			return base.Stop();
		}

		//-----------------------------------------------------------------------
		public TimeSpan StartPosition
		{
			// Open passes this to Play, so it must be set before Open to take effect.
			get { return m_startPosition; }
			set { m_startPosition = value; }
		}
		
		//-----------------------------------------------------------------------
		private void SetTouched()
		{
			// The flag is set only after the item is found, so a failed lookup is tried again on
			// the next call. Once set, the item is not saved again.
			if ( !m_touchedWasSet )
			{
				CRSSItem item = (CRSSItem)Shrek.GetClientObject( ItemId );
				if ( item != null )
				{
					m_touchedWasSet = true;
					item.Touched = true;
					item.Save( false );
				}
			}
		}

		//-----------------------------------------------------------------------
		private void ShowBanner( CompanionBanner banner )
		{
			// Asking to show the banner already on display does nothing, so no second record is
			// opened for it.
			if ( banner == m_currentBanner ) return;
			if ( m_currentBanner != null )
			{
				// Hiding the previous banner first closes its record, because
				// m_bannerPlaybackHandle holds only one handle.
				HideBanner( m_currentBanner );
			}
			CRSSItem item = (CRSSItem)Shrek.GetClientObject( ItemId );
			CRSSChannel channel = this.Channel;
			if ( item != null && channel != null )
			{
				string trackingLevel = channel.TrackingLevel.ToUpper();
				if ( trackingLevel.IndexOf("BANNER") != -1 )
				{
					try
					{
						// Banner views are tracked only when the tracking level contains BANNER,
						// with id type 2, source 3 and the banner's item GUID.
						m_bannerPlaybackHandle = m_rssMgr.OpenPlaybackRecord(
							2,
							3,
							banner.ItemGUID,
							channel.ServiceUUID,
							VJ.UserAgent,
							VJ.TrackingInterval,
							VJ.TrackingTimeOut );
					}
					catch( Exception e )
					{
						VJ.Error( String.Format("Error Opening Playback Record: {0}", e.Message ) );
					}
				}
			}
			// The banner is displayed and becomes current whether or not a tracking record was
			// opened.
			banner.Displayed = true;
			VJ.Current.Debug(String.Format("************ Display Banner {0}", banner.Url));
			this.VJ.FireDisplayCompanionBannerEvent( banner );
			m_currentBanner = banner;
		}

		//-----------------------------------------------------------------------
		private void HideBanner( CompanionBanner banner )
		{
			if ( m_bannerPlaybackHandle != 0 )
			{
				m_rssMgr.ClosePlaybackRecord( m_bannerPlaybackHandle );
				m_bannerPlaybackHandle = 0;
			}
			VJ.Current.Debug(String.Format("************ Hide Banner {0}", banner.Url));
			// Firing the event with null clears the banner display. Removing the banner from
			// m_banners keeps Tick from showing it again.
			this.VJ.FireDisplayCompanionBannerEvent( null );
			m_currentBanner = null;
			m_banners.Remove( banner );
		}

		//-----------------------------------------------------------------------
		private void RecordBannerClickThru(CompanionBanner banner)
		{
			if ( banner == null ) return;
			// N/A is sent as the service id when the item or the current channel cannot be found.
			string serviceGuid = "N/A";
			CRSSItem item = (CRSSItem)Shrek.GetClientObject( ItemId );
			CRSSChannel channel = this.Channel;
			if ( item != null && channel != null )
			{
				serviceGuid = channel.ServiceUUID;
			}
			int clickPlaybackHandle = 0;
			try
			{
				// A click is recorded as a record with id type 2 and source 4. It is closed at
				// once, and only when the open returned a nonzero handle.
				clickPlaybackHandle = m_rssMgr.OpenPlaybackRecord(
					2,
					4,
					banner.ItemGUID, 
					serviceGuid, 
					VJ.UserAgent,
					VJ.TrackingInterval,
					VJ.TrackingTimeOut );
			}
			catch( Exception e )
			{
				VJ.Error( String.Format("Error Opening Playback Record: {0}", e.Message ) );
			}
			if ( clickPlaybackHandle != 0 ) m_rssMgr.ClosePlaybackRecord( clickPlaybackHandle );
		}

		//-----------------------------------------------------------------------
		public override void Tick(VJ.VJPlayState state, double position, double duration)
		{
			base.Tick( state, position, duration );
			// Maps stopped, paused, playing, buffering, finished and undefined to 0 through 5; any
			// other state counts as 0.
			int playState = 0;
			switch( state )
			{
				case VJ.VJPlayState.playStateStopped:
					playState = 0;
					break;
				case VJ.VJPlayState.playStatePaused:
					playState = 1;
					break;
				case VJ.VJPlayState.playStatePlaying:
					playState = 2;
					break;
				case VJ.VJPlayState.playStateBuffering:
					playState = 3;
					break;
				case VJ.VJPlayState.playStateFinished:
					playState = 4;
					break;
				case VJ.VJPlayState.playStateUndefined:
					playState = 5;
					break;
				default: 
					playState = 0;
					break;
			}
			// Update Banner Tracking Record
			try
			{
				// The banner record is updated with the fixed state 2. On failure its handle drops
				// to 0, so later ticks and HideBanner stop using it.
				if ( m_bannerPlaybackHandle != 0 ) m_rssMgr.UpdatePlaybackRecord(m_bannerPlaybackHandle, 2);
			}
			catch ( Exception )
			{
				m_bannerPlaybackHandle = 0;
				this.VJ.Error( String.Format("UpdatePlaybackRecord (Banner) Item-{0} State {1} Position {2} Duration {3}", ItemId, state, position, duration ) );
			}
			// Update Main Tracking Record
			try
			{
				// On failure the item handle drops to 0, so Close does not try to close that
				// record.
				if ( m_itemPlaybackHandle != 0 ) m_rssMgr.UpdatePlaybackRecord(m_itemPlaybackHandle, playState);
			}
			catch ( Exception )
			{
				m_itemPlaybackHandle = 0;
				this.VJ.Error( String.Format("UpdatePlaybackRecord Item-{0} State {1} Position {2} Duration {3}", ItemId, state, position, duration ) );
			}
			// Banners are scheduled only while playing, against wall-clock seconds since
			// StartPlayingTime. For example, with a sorted list holding A (start 0, duration 5)
			// and B (start 10, duration 5), where A is current: at 12 seconds A is outside its
			// window, so it is hidden and the loop stops. On the next tick B is shown.
			if ( m_banners.Count > 0 && state == VJ.VJPlayState.playStatePlaying )
			{
				foreach( CompanionBanner banner in this.m_banners )
				{
					TimeSpan span = System.DateTime.Now - StartPlayingTime;
					bool show = banner.ShouldDisplayImage( span.TotalSeconds );
					if ( show )
					{
						if ( banner == m_currentBanner )
						{
							continue;
						}
						// hide others
						if ( m_currentBanner != null )
						{
							HideBanner( m_currentBanner );
						}
						this.ShowBanner( banner );
						// Each show or hide is followed by a break because HideBanner removes from
						// m_banners, which would break the running foreach. At most one change
						// happens per tick.
						break;
					}
					else
					{
						if ( banner == m_currentBanner )
						{
							HideBanner( banner );
							break;
						}
					}
				}
			}
			// The item is marked touched once PlayTime reaches VJ.TouchedTime (a TouchedTime of 0
			// turns this off) or when playback finishes.
			if ( VJ.TouchedTime != 0 && this.PlayTime >= VJ.TouchedTime )
			{
				SetTouched();
			}
			switch( state )
			{
				case VJ.VJPlayState.playStateFinished:
					SetTouched();
					break;
			}
		}

		//-----------------------------------------------------------------------
		public override void Close()
		{
			// Close open tracking records
			if ( m_currentBanner != null ) HideBanner( m_currentBanner );
			if ( m_itemPlaybackHandle != 0 )
			{
				// The handle is reset after closing, so a second Close does not close the same
				// record again.
				m_rssMgr.ClosePlaybackRecord( m_itemPlaybackHandle );
				m_itemPlaybackHandle = 0;
			}
			base.Close();
		}

		//-----------------------------------------------------------------------
		// The user clicked on a banner
		public override void ClickThrough( object[] clickInfo )
		{
			// clickInfo is not read. The click is counted for whichever banner is current, and
			// nothing is recorded when none is.
			RecordBannerClickThru(this.m_currentBanner);
		}
		
		//---------------------------------------------------------------------------
		private class BannerSort : IComparer<CompanionBanner>
		{
			/// <summary>
			/// Orders by Start, smallest first, with nulls first. Any exception is logged and the
			/// pair is treated as equal.
			/// </summary>
			public int Compare( CompanionBanner x, CompanionBanner y )
			{
				try
				{
					if ( x == null )
					{
						if ( y == null )
						{
							return 0;
						}
						else
						{
							return -1;
						}
					}
					else
					{
						if ( y == null )
						{
							return 1;
						}
						else
						{
							// x and y both not null
							if ( x.Start < y.Start )
							{
								return -1;
							}
							else if ( x.Start > y.Start )
							{
								return 1;
							}
							else
							{
								return 0;
							}
						}
					}
				}
				catch( Exception e )
				{
					VJ.Current.Error( String.Format( "VideoJock: BannerItem Compare {0}", e.Message ) );
				}
				return 0;
			}
		}
	}
}
