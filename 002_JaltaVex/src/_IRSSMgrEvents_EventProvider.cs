/*
 * Bridges notifications from a COM connection point to .NET events. Each add accessor finds the
 * source's connection point the first time it is needed, through the container passed to the
 * constructor. It then advises a new sink helper and stores that helper with its cookie and the
 * one delegate it forwards to. Each remove accessor unadvises the first helper holding an equal
 * delegate and drops it; when the last helper goes, the connection point is released and both
 * fields reset to null. All twelve events share one helper list and one connection point, and
 * every accessor locks on the provider instance.
 */
namespace JaltaVex
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Threading;

	internal sealed partial class _IRSSMgrEvents_EventProvider : _IRSSMgrEvents_Event, IDisposable
	{
		/// <summary>
		/// Set by the constructor's cast; read only by Init to look up the connection point.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds one entry per add call across all events, each a sink helper carrying its cookie
		/// and a single delegate. It is null before the first add and after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means not connected; add accessors test this field, not the list, to decide whether
		/// Init must run first.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Reached only under the lock from add accessors. Each run replaces the helper list with a
		/// new empty one, which is safe only because it runs while the connection point is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ppCP = null;
			// Fixed interface ID of the event source interface, passed by reference as the lookup
			// signature requires.
			Guid iid = new Guid(new byte[] { 0xe9, 0x6f, 0x31, 0x6d, 0x39, 0xe4, 0x50, 0x4a, 0x9b, 0xa8, 0xe6, 0xae, 0x79, 0xe1, 0x75, 0xfb });
			// The result is assigned to the field only after this call returns, so if the lookup
			// throws, the field stays null and the next add retries Init.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out ppCP);
			this.m_ConnectionPoint = ppCP;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each event below follows the same add/remove pattern and differs only in which delegate
		/// slot of the helper it fills and matches.
		/// </summary>
		public event _IRSSMgrEvents_OnTransferStartedEventHandler OnTransferStarted
		{
			add
			{
				// Locking on the provider keeps the null check, Init, Advise and the list update
				// together, so concurrent add and remove calls on one provider cannot interleave.
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					// Creates a new helper for every subscription, even for a delegate already
					// added. Adding one handler twice gives two helpers, two advises and two calls
					// per event.
					_IRSSMgrEvents_SinkHelper helper = new _IRSSMgrEvents_SinkHelper();
					int dwCookie = 0;
					// The returned cookie is the only handle Unadvise accepts later, so it is kept
					// on the helper. If Advise throws, the helper never reaches the list and the
					// finally block still releases the lock.
					this.m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					// A helper forwards only the event whose slot is filled here; its other
					// delegate slots stay null, which is why every remove checks for null before
					// calling Equals.
					helper.m_OnTransferStartedDelegate = value;
					this.m_aEventSinkHelpers.Add(helper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					// A null list means nothing is subscribed, so removing a handler that was
					// never added, or was already removed, does nothing.
					if (this.m_aEventSinkHelpers != null)
					{
						// Count is taken before RemoveAt; the loop breaks right after removing, so
						// the stale bound is never used to index past the shrunken list.
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; ++i)
						{
							_IRSSMgrEvents_SinkHelper helper = (_IRSSMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Delegate equality matches the same method on the same target, and
							// only the first matching helper is removed per call, undoing one of
							// several duplicate adds.
							if (helper.m_OnTransferStartedDelegate != null && helper.m_OnTransferStartedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								// Unadvise runs after the helper leaves the list; if it throws,
								// the helper is already gone, and the lock is still released.
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// count is the size before removal, so count <= 1 means the list
								// is now empty. Example: one OnPaused and one OnStopped handler
								// give count 2 on the first removal, keeping the connection; the
								// second removal sees count 1 and releases it.
								if (count <= 1)
								{
									// Releasing and nulling both fields returns the provider to
									// its starting state, so the next add calls Init again and
									// gets a fresh connection point and list.
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Stores the handler in the enclosure-complete slot; helpers for this event sit in the
		/// same list as all the others.
		/// </summary>
		public event _IRSSMgrEvents_OnEnclosureCompleteEventHandler OnEnclosureComplete
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IRSSMgrEvents_SinkHelper helper = new _IRSSMgrEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					helper.m_OnEnclosureCompleteDelegate = value;
					this.m_aEventSinkHelpers.Add(helper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; ++i)
						{
							_IRSSMgrEvents_SinkHelper helper = (_IRSSMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (helper.m_OnEnclosureCompleteDelegate != null && helper.m_OnEnclosureCompleteDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the paused slot; the shared list means removing a paused handler may close the
		/// connection for every event.
		/// </summary>
		public event _IRSSMgrEvents_OnPausedEventHandler OnPaused
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IRSSMgrEvents_SinkHelper helper = new _IRSSMgrEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					helper.m_OnPausedDelegate = value;
					this.m_aEventSinkHelpers.Add(helper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; ++i)
						{
							_IRSSMgrEvents_SinkHelper helper = (_IRSSMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Matches only helpers whose paused slot is set; helpers created by
							// other events are skipped because that slot is null.
							if (helper.m_OnPausedDelegate != null && helper.m_OnPausedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the resumed slot with the same lazy Init on first add.
		/// </summary>
		public event _IRSSMgrEvents_OnResumedEventHandler OnResumed
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IRSSMgrEvents_SinkHelper helper = new _IRSSMgrEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					helper.m_OnResumedDelegate = value;
					this.m_aEventSinkHelpers.Add(helper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; ++i)
						{
							_IRSSMgrEvents_SinkHelper helper = (_IRSSMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (helper.m_OnResumedDelegate != null && helper.m_OnResumedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the stopped slot; removing the last handler of any kind releases the shared
		/// connection point.
		/// </summary>
		public event _IRSSMgrEvents_OnStoppedEventHandler OnStopped
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IRSSMgrEvents_SinkHelper helper = new _IRSSMgrEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					helper.m_OnStoppedDelegate = value;
					this.m_aEventSinkHelpers.Add(helper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; ++i)
						{
							_IRSSMgrEvents_SinkHelper helper = (_IRSSMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (helper.m_OnStoppedDelegate != null && helper.m_OnStoppedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the suspended slot; the lock again guards against a concurrent remove nulling the
		/// list mid-add.
		/// </summary>
		public event _IRSSMgrEvents_OnSuspendedEventHandler OnSuspended
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IRSSMgrEvents_SinkHelper helper = new _IRSSMgrEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					helper.m_OnSuspendedDelegate = value;
					this.m_aEventSinkHelpers.Add(helper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; ++i)
						{
							_IRSSMgrEvents_SinkHelper helper = (_IRSSMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (helper.m_OnSuspendedDelegate != null && helper.m_OnSuspendedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the item-added slot; each add costs one Advise call on the shared connection point.
		/// </summary>
		public event _IRSSMgrEvents_OnItemAddedEventHandler OnItemAdded
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IRSSMgrEvents_SinkHelper helper = new _IRSSMgrEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					helper.m_OnItemAddedDelegate = value;
					this.m_aEventSinkHelpers.Add(helper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; ++i)
						{
							_IRSSMgrEvents_SinkHelper helper = (_IRSSMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (helper.m_OnItemAddedDelegate != null && helper.m_OnItemAddedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// The release decision counts helpers for all events, not just
								// item-added ones, so the connection survives while any other
								// handler remains.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the item-removed slot, matching by delegate equality on removal.
		/// </summary>
		public event _IRSSMgrEvents_OnItemRemovedEventHandler OnItemRemoved
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IRSSMgrEvents_SinkHelper helper = new _IRSSMgrEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					helper.m_OnItemRemovedDelegate = value;
					this.m_aEventSinkHelpers.Add(helper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; ++i)
						{
							_IRSSMgrEvents_SinkHelper helper = (_IRSSMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (helper.m_OnItemRemovedDelegate != null && helper.m_OnItemRemovedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the stop-add-in slot with the same add and remove rules.
		/// </summary>
		public event _IRSSMgrEvents_OnStopAddInEventHandler OnStopAddIn
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IRSSMgrEvents_SinkHelper helper = new _IRSSMgrEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					helper.m_OnStopAddInDelegate = value;
					this.m_aEventSinkHelpers.Add(helper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; ++i)
						{
							_IRSSMgrEvents_SinkHelper helper = (_IRSSMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (helper.m_OnStopAddInDelegate != null && helper.m_OnStopAddInDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the play-item slot; duplicate adds of one delegate need as many removes.
		/// </summary>
		public event _IRSSMgrEvents_OnPlayItemEventHandler OnPlayItem
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IRSSMgrEvents_SinkHelper helper = new _IRSSMgrEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					helper.m_OnPlayItemDelegate = value;
					this.m_aEventSinkHelpers.Add(helper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; ++i)
						{
							_IRSSMgrEvents_SinkHelper helper = (_IRSSMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (helper.m_OnPlayItemDelegate != null && helper.m_OnPlayItemDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the play-channel slot with the same lazy connection and shared release rule.
		/// </summary>
		public event _IRSSMgrEvents_OnPlayChannelEventHandler OnPlayChannel
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IRSSMgrEvents_SinkHelper helper = new _IRSSMgrEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					helper.m_OnPlayChannelDelegate = value;
					this.m_aEventSinkHelpers.Add(helper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; ++i)
						{
							_IRSSMgrEvents_SinkHelper helper = (_IRSSMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (helper.m_OnPlayChannelDelegate != null && helper.m_OnPlayChannelDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the object-updated slot, the last of the twelve events sharing the list.
		/// </summary>
		public event _IRSSMgrEvents_OnObjectUpdatedEventHandler OnObjectUpdated
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IRSSMgrEvents_SinkHelper helper = new _IRSSMgrEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(helper, out dwCookie);
					helper.m_dwCookie = dwCookie;
					helper.m_OnObjectUpdatedDelegate = value;
					this.m_aEventSinkHelpers.Add(helper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; ++i)
						{
							_IRSSMgrEvents_SinkHelper helper = (_IRSSMgrEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (helper.m_OnObjectUpdatedDelegate != null && helper.m_OnObjectUpdatedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException if the object lacks IConnectionPointContainer; a
		/// null container passes the cast and fails only at the first add, when Init uses it. No
		/// connection point is looked up here.
		/// </summary>
		public _IRSSMgrEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		public void Dispose()
		{
			// Helpers still advised stay connected; only the remove accessors unadvise them.
			GC.SuppressFinalize(this);
		}
	}
}
