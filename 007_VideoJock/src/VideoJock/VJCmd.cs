/*
 * Asks Media Center to play one video file from a chosen start, and counts how many seconds of it
 * really played. Play sets the transport position and the baseline for counting. Each Tick then
 * adds only forward movement made while the state is playing, so pauses and backward seeks add
 * nothing. Open, Stop, Close and ClickThrough are virtual points for subclasses. Play reports an
 * exception through VJ.Error and returns false.
 */
using System;
using Microsoft.MediaCenter;
using Microsoft.MediaCenter.Hosting;

namespace VideoJock
{
	//---------------------------------------------------------------------------
	/// <summary>
	/// One thing that the VJ plays: Open starts it, Tick follows Media Center's transport while it
	/// plays, Close ends it.
	/// </summary>
	public class VJCmd
	{
		VJ m_vj;
		int m_itemId = 0;
		string m_pathName = "";
		DateTime m_startPlayingTime = DateTime.MinValue;
		/// <summary>
		/// Sum of the forward position steps seen by Tick while playing, in seconds; it is never
		/// reset, so it keeps growing across Plays.
		/// </summary>
		double m_playTime = 0;
		/// <summary>
		/// Last position seen, in seconds; the baseline that the next Tick measures from.
		/// </summary>
		double m_position = 0;

		//-----------------------------------------------------------------------
		public VJCmd( VJ vj )
		{
			m_vj = vj;
		}

		//-----------------------------------------------------------------------
		public VJ VJ
		{
			get { return m_vj; }
		}

		//-----------------------------------------------------------------------
		public int ItemId
		{
			get { return m_itemId; }
			set { m_itemId = value; }
		}

		//-----------------------------------------------------------------------
		public string PathName
		{
			get { return m_pathName; }
			set { m_pathName = value; }
		}

		//-----------------------------------------------------------------------
		public DateTime StartPlayingTime
		{
			get { return m_startPlayingTime; }
		}

		//-----------------------------------------------------------------------
		// Seconds of the media played so far
		public double PlayTime
		{
			get { return m_playTime; }
		}

		//-----------------------------------------------------------------------
		// Media Center plays PathName from start.
		public bool Play( TimeSpan start )
		{
			try
			{
				MediaCenterEnvironment environment = AddInHost.Current.MediaCenterEnvironment;
				if ( !environment.PlayMedia( MediaType.Video, PathName, false ) ) return false;
				// The position is set only after PlayMedia succeeds, and a zero start leaves the
				// transport where it is.
				if ( start != TimeSpan.Zero ) environment.MediaExperience.Transport.Position = start;
				m_startPlayingTime = DateTime.Now;
				// Sets the baseline to the start, so a Play from 30 s followed by a Tick at 32 s
				// counts 2 s, not 32.
				m_position = start.TotalSeconds;
				return true;
			}
			catch ( Exception e )
			{
				VJ.Error( String.Format( "Play Item-{0} '{1}': {2}", ItemId, PathName, e.Message ) );
			}
			return false;
		}

		//-----------------------------------------------------------------------
		public virtual bool Open( bool resuming )
		{
			return true;
		}

		//-----------------------------------------------------------------------
		public virtual bool Stop()
		{
			AddInHost.Current.MediaCenterEnvironment.MediaExperience.Transport.PlayRate = 0;
			return true;
		}

		//-----------------------------------------------------------------------
		// Time counts as played while the media plays and its position moves on.
		public virtual void Tick( VJ.VJPlayState state, double position, double duration )
		{
			// Example: Ticks at 10 and 12 while playing add 2. A jump back to 5 adds nothing but
			// moves the baseline to 5. Movement while paused adds nothing either.
			if ( state == VJ.VJPlayState.playStatePlaying && position > m_position )
			{
				m_playTime += position - m_position;
			}
			// Updated on every Tick whatever the state, so a forward seek made while paused is
			// never counted later.
			m_position = position;
		}

		//-----------------------------------------------------------------------
		public virtual void Close()
		{
			VJ.Debug( String.Format( "Close Item-{0}", ItemId ) );
		}

		//-----------------------------------------------------------------------
		// The user clicked the banner or the video
		public virtual void ClickThrough( object[] clickInfo )
		{
		}
	}
}
