namespace JaltaVex
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices.ComTypes;

	internal sealed partial class _IFeedSubscriptionEvents_EventProvider : _IFeedSubscriptionEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point by interface ID and starts an empty helper list; the source
		/// interface has no events to add, so nothing calls it.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ppCP = null;
			Guid iid = new Guid(new byte[] { 0x81, 0x3d, 0x9f, 0x51, 0x8e, 0xb, 0x33, 0x43, 0xbc, 0xbe, 0xf2, 0x64, 0x49, 0x9c, 0x8d, 0x15 });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out ppCP);
			this.m_ConnectionPoint = ppCP;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Only casts; a container without IConnectionPointContainer throws InvalidCastException
		/// here.
		/// </summary>
		public _IFeedSubscriptionEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		public void Dispose()
		{
			// The provider has no finalizer of its own, so there is no cleanup to run here.
			GC.SuppressFinalize(this);
		}
	}
}
