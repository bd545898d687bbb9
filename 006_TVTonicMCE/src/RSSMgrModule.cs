/*
 * Wraps a JaltaVex.CRSSMgrModule through ManagedObject and adds no members of its own; its three
 * constructors pass an id of 0, a given id, or a name to the base.
 */
using System;


namespace TVTonicMCE
{
    public class RSSMgrModule : ManagedObject<JaltaVex.CRSSMgrModule>
    {
        public RSSMgrModule()
            : base(0)
        {
        }
        public RSSMgrModule(int nObjectId)
            : base(nObjectId)
        {
        }
        public RSSMgrModule(string sObjectName)
            : base(sObjectName)
        {
        }
		#region Properties
		#endregion
		#region PropertySet
		#region Write Only
		#endregion
		#endregion
		#region Methods
		#region Void Methods
		#endregion

		#region Function Methods
		
		#endregion

		#endregion
    }
}
