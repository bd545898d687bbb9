/*
 * Forwards event notifications to a JaltaVex RSS manager events sink object by calling
 * InvokeMethod with each event's name. Arguments are typed object and go into the array exactly as
 * given, with no unwrapping, so a TVTonicMCE wrapper passed here reaches InvokeMethod as the
 * wrapper itself. Events without parameters send null instead of an argument array.
 */
using System;


namespace TVTonicMCE
{
    public class RSSMgrEventsSink:ManagedObject<JaltaVex.CRSSMgrEventsSink>
    {
        public RSSMgrEventsSink()
            : base(0)
        {
        }
        public RSSMgrEventsSink(int nObjectId)
            : base(nObjectId)
        {
        }
        public RSSMgrEventsSink(string sObjectName)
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
		public void OnTransferStarted (object ArgpTransferOwner, object ArgpTransferTask)
		{
			// Owner first, then task: only the position in this array tells the two apart at the
			// call.
			object [] _params=
			new object [] { ArgpTransferOwner,ArgpTransferTask};

			InvokeMethod ("OnTransferStarted", _params);

		}
		public void OnEnclosureComplete (object ArgpEnclosure)
		{
			object [] _params=
			new object [] { ArgpEnclosure};

			InvokeMethod ("OnEnclosureComplete", _params);

		}
		public void OnPaused ()
		{

			// Pause, resume, stop and suspend each send only their name.
			InvokeMethod ("OnPaused", null);

		}
		public void OnResumed ()
		{

			InvokeMethod ("OnResumed", null);

		}
		public void OnStopped ()
		{

			InvokeMethod ("OnStopped", null);

		}
		public void OnSuspended ()
		{

			InvokeMethod ("OnSuspended", null);

		}
		public void OnItemAdded (object ArgpChannel, object ArgpItem)
		{
			object [] _params=
			new object [] { ArgpChannel,ArgpItem};

			InvokeMethod ("OnItemAdded", _params);

		}
		public void OnItemRemoved (object ArgpChannel, object ArgpItem)
		{
			object [] _params=
			new object [] { ArgpChannel,ArgpItem};

			InvokeMethod ("OnItemRemoved", _params);

		}
		public void OnStopAddIn (System.String ArgbsApplicationId, System.Int32 ArgnProcessId)
		{
			// The application id and process id go through in the same order that
			// RSSMgr.RegisterMediaCenterAddIn uses.
			object [] _params=
			new object [] { ArgbsApplicationId,ArgnProcessId};

			InvokeMethod ("OnStopAddIn", _params);

		}
		public void OnPlayItem (object ArgpItem)
		{
			object [] _params=
			new object [] { ArgpItem};

			InvokeMethod ("OnPlayItem", _params);

		}
		public void OnPlayChannel (object ArgpChannel)
		{
			object [] _params=
			new object [] { ArgpChannel};

			InvokeMethod ("OnPlayChannel", _params);

		}
		public void OnObjectUpdated (object ArgpObject, System.String ArgbsPropertyName)
		{
			// The object comes first and the property name second, as given.
			object [] _params=
			new object [] { ArgpObject,ArgbsPropertyName};

			InvokeMethod ("OnObjectUpdated", _params);

		}
		
		#endregion

		#region Function Methods
		
		#endregion

		#endregion
    }
}
