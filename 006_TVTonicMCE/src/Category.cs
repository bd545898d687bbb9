/*
 * Keeps a category's channels in three places: every channel by title, the QuickTime subset by
 * title, and the ordered list the UI binds to. AddChannel fills the hashes and also the list,
 * unless the channel is QuickTime and suppression is on. SuppressQuickTime later pulls that subset
 * out of the list or puts it back. Appends only clear a flag, and the title sort runs later, when
 * the list is read or SuppressQuickTime finishes.
 */
using System;
using System.Collections;
using System.Threading;
using Microsoft.MediaCenter.UI;

namespace TVTonicMCE
{
    public class Category : ModelItem
    {
        private AutoResetEvent  m_oAddChannelEvent      = new AutoResetEvent(false);
        /// <summary>
        /// QuickTime channels by title, kept here even while hidden so SuppressQuickTime(false) can
        /// put them back in the list.
        /// </summary>
        private Hashtable       m_oQuickTimeChannelsHash= new Hashtable();
        /// <summary>
        /// Every added channel by title; AddChannel never overwrites an entry, so the first channel
        /// with a given title is the one kept.
        /// </summary>
        private Hashtable       m_oAllChannelsHash      = new Hashtable();
        private ArrayListDataSet m_oChannels            = new ArrayListDataSet();
        private bool sorted;
		private Guide m_oGuide;
		private string m_sName;

        public Category() { }

		public Guide Guide
		{
			get { return m_oGuide; }
			set
			{
				m_oGuide = value;
				FirePropertyChanged( "Guide" );
			}
		}

		public string Name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}

		public RSSChannel this[ string sTitle ]
		{
			get
			{
				return (RSSChannel)m_oAllChannelsHash[ sTitle ];
			}
			// LEAVE OUT THE SETTER OR IT WILL NOT BE STORED IN THE m_oAllChannelsHash
		}

		public bool ChannelExists(string sTitle) {return m_oAllChannelsHash.Contains(sTitle);}
        
        public void SuppressQuickTime( bool bSuppress )
        {
            RSSChannel oChannel;

            foreach (DictionaryEntry oEntry in m_oQuickTimeChannelsHash)
            {
                oChannel = (RSSChannel)oEntry.Value;
                if (bSuppress) m_oChannels.Remove(oChannel);
                else
                {
                    m_oChannels.Add(oChannel);
                    sorted = false;
                }
            }

            Sort();
        }

		public void Sort()
		{
			if (sorted) return;
			m_oChannels.Sort(new ChannelSort());			
			sorted = true;
		}
		
		private class ChannelSort : System.Collections.IComparer
		{
			/// <summary>
			/// Orders by Title with string.CompareTo; a failed cast or a null left-hand title
			/// throws inside the try, and the pair then counts as equal.
			/// </summary>
			public int Compare(object x, object y)
			{
				try
				{
					string sX = ((RSSChannel)x).Title;
					string sY = ((RSSChannel)y).Title;
				
					return sX.CompareTo(sY);
				} catch (System.Exception) {}
				return 0;
			}
		}

		public void RemoveChannel(RSSChannel oChannel)
		{
	        // The hashes are keyed by title, so whatever entry holds that title is dropped from
	        // them, while the list removes this particular object.
	        string sTitle = oChannel.Title;
            m_oChannels.Remove(oChannel);
            if (ChannelExists(sTitle))
                m_oAllChannelsHash.Remove(sTitle);
            if (m_oQuickTimeChannelsHash.Contains(sTitle))
                m_oQuickTimeChannelsHash.Remove(sTitle);
		}
		
		public void AddChannel( RSSChannel oChannel, bool bSuppressQuickTime, bool bIsQuickTime)
		{
			if( oChannel == null ) return;
			
            if (!Application.IsApplicationThread) TVTonicManager.Current.Log.Error("Category.AddChannel Called on worker thread!");
            string sTitle = oChannel.Title;
            if (!ChannelExists(sTitle))
				m_oAllChannelsHash[ sTitle ] = oChannel;
            if (bIsQuickTime && !m_oQuickTimeChannelsHash.Contains(sTitle))
                m_oQuickTimeChannelsHash[sTitle] = oChannel;

            // Same as !bSuppressQuickTime || !bIsQuickTime, so a QuickTime channel added with
            // suppression on only goes into the hashes and raises no change.
            if (!bSuppressQuickTime || (bSuppressQuickTime && !bIsQuickTime))
            {
                // The preview channel goes to the front without clearing sorted, so it stays first
                // until a later append triggers a re-sort. A channel of no service channel (id 0) is
                // not the preview channel, set or not.
                if (oChannel.RSSChannelId != 0 && oChannel.RSSChannelId == TVTonicManager.Current.VJ.PreviewChannelId )		m_oChannels.Insert(0, oChannel);
                else
                {
                    m_oChannels.Add(oChannel);
					sorted=false;
                }
                FirePropertyChanged("Channels");
            }
		}
        public ArrayListDataSet Channels
        {
            get
            {
				// Sorts first, so readers see title order, except for a preview channel inserted
				// at the front since the last sort.
				Sort();
                return m_oChannels;
            }
        }
    }
}
