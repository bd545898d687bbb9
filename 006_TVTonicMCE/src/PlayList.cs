/*
 * Wraps the item collection of one channel, fetched by channel id through Shrek and ordered by the
 * VJ's item sort settings. Refresh must run on the application thread and reports progress through
 * Status. Its finally block runs whether the refresh succeeds, fails or returns early, and it
 * always passes the result to the base collection and tells the channel's wrapper that the items
 * changed.
 */
#define TRACE
using System;
using System.Diagnostics;
using Microsoft.MediaCenter.UI;
using Microsoft.MediaCenter;
using JaltaVex;

namespace TVTonicMCE
{
	public class PlayList : RSSItemCollection
	{
		public PlayList(int channelId)
		{
			m_channelId = channelId;
			Refresh();
		}

		/// <summary>
		/// Retries Refresh while no collection is held; if the retry also fails, the count is 0.
		/// </summary>
		public int Count
		{
			get
			{
				if( null == m_Col )
					Refresh();
				
				if( null == m_Col ) return 0;
				return m_Col.Count;	
			}
		}

		public void FirePropertyUpdated(string sPropName)
		{
			// Off the application thread, the notification is deferred onto it rather than raised
			// here.
			if( !Application.IsApplicationThread )
			{
				Application.DeferredInvoke( delegate( object a )
				{
					FirePropertyChanged( sPropName ); 
				}
				);
			}
			else
			{
				FirePropertyChanged( sPropName );
			}
		}
		
		private int m_channelId = 0;
		private JaltaVex.CRSSItemCollection m_Col;

		private string m_status = "Idle";
		public string Status
		{
			get
			{
				return m_status;
			}
			set
			{
				m_status = value;
				FirePropertyUpdated( "Status" );
			}
		}

		public void Refresh()
		{
			try
			{
				if( !Application.IsApplicationThread )
				{
					Status = "Error";
					TVTonicManager.Current.Log.Debug( "PlayList.Refresh called on NON-APP THREAD!!!!" );
					// The return still runs the finally block, so Status ends at Idle and the
					// previous collection (null on the first call) is set again.
					return;
				}
				
				TVTonicManager.Current.Log.Debug( "PlayList.Refresh called!!!!" );
				Status = "Refreshing";
					
				JaltaVex.CRSSChannel clientChannel =
						( JaltaVex.CRSSChannel ) Shrek.GetClientObject( m_channelId );

				if (clientChannel != null)
				{
					string sSortProperty="";
					VideoJock.VJ.SortDirection eSortDirection;
					
					sSortProperty = TVTonicManager.Current.VJ.ItemSortProperty;
					if( sSortProperty == "" ) sSortProperty = "PubDate";
					
					// The enum becomes the integer argument of get_ItemsFiltered: ASC gives 1, any
					// other direction gives 0.
					eSortDirection = TVTonicManager.Current.VJ.ItemSortDirection;
					
					// show all items for the channel regardless of their state
					m_Col = clientChannel.get_ItemsFiltered( 0, sSortProperty, (eSortDirection==VideoJock.VJ.SortDirection.ASC)?1:0 );
					TVTonicManager.Current.Log.Info( String.Format ("PlayList Item Count: {0}", m_Col.Count) );
				}
			}
			catch (Exception e)
			{
				TVTonicManager.Current.Log.Error( String.Format ("PlayList.Refresh {0}", e.Message) );
			}
			finally
			{
				Status = "Idle";
				this.SetCOMCollection( m_Col );
				
				RSSChannel ch = (RSSChannel) TVTonicManager.Current.GetWrapper( m_channelId, null );
				if( ch != null ) ch.ItemUpdateNotify();
			}
		}
	}
}
