/*
 * Extends the feed wrapper with a per-instance sequence number and a property-change hook that
 * raises notifications on the application thread, deferring them when the hook is called from
 * another thread.
 */
#define TRACE
using System;
using Microsoft.MediaCenter.UI;
using Microsoft.MediaCenter;
using JaltaVex;
namespace TVTonicMCE
{
    public class RSSFeed : _RSSFeed
    {
	    /// <summary>
	    /// Shared counter: parameterless constructions take 1, 2, 3 in order; the id constructor
	    /// takes none, so its MyUniqueId stays 1.
	    /// </summary>
	    private static int s_nUniqueIdPool = 1;
	    private int m_nUniqueId = 1;
	    private void AssignUniqueId()
	    {
		    m_nUniqueId = s_nUniqueIdPool++;
	    }

	    public int MyUniqueId { get { return m_nUniqueId; } }

    
        public RSSFeed() : base(0) 
	        {
		        AssignUniqueId();
	        }
        public RSSFeed(int nObjectId) : base(nObjectId){ }
        ~RSSFeed(){}


        public void OnRSSFeedEvent( Object[] args )
        {
            // args[0] must be the changed property's name as a string.
            string sPropName= (string)args[0];
            FirePropertyUpdated( sPropName );
        }
        
		public void FirePropertyUpdated(string sPropName)
		{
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
           		
		public string StateString
		{
			get
			{
				return State.ToString();
			}
		}
        /// <summary>
        /// Replaces the base State; a failed read here yields 200 cast to FeedState instead of
        /// FromNone.
        /// </summary>
        public JaltaVex.FeedState State
        {
            get 
            { 
                try 
                {
                    if (Object == null) return FeedState.FromNone;
                    return (FeedState)GetProperty("State", null);
                } 
                catch(System.Exception) { }
                return (JaltaVex.FeedState)200; 
            }
            set 
            { 
                SetProperty("State", new Object[] { value });
                FirePropertyChanged("State");
            }
        }

    }
}
