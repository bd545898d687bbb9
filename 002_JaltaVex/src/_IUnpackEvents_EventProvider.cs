namespace JaltaVex
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices.ComTypes;

	internal sealed partial class _IUnpackEvents_EventProvider : _IUnpackEvents_Event, IDisposable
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
			Guid iid = new Guid(new byte[] { 7, 0x42, 0x74, 0x73, 0xe0, 0xd8, 0x63, 0x4d, 0xa1, 170, 0x33, 0xe8, 0xec, 0x38, 0xd7, 0x94 });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out ppCP);
			this.m_ConnectionPoint = ppCP;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Only casts; a container without IConnectionPointContainer throws InvalidCastException
		/// here.
		/// </summary>
		public _IUnpackEvents_EventProvider(object container)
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
