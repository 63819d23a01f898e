/*
 * Turns COM connection-point callbacks into .NET events for six event kinds: Finish, Jump,
 * StartDataCheck, ListHide, ListShow and RequiredHelp. Each subscription creates a sink helper
 * holding one delegate, advises it on a single connection point, and stores it with its cookie in
 * a list. The connection point is looked up on the first subscription from the container passed to
 * the constructor. Removing a handler finds its sink by delegate equality and unadvises it, and
 * removing the last sink releases the connection point so the next subscription runs Init again.
 * Every add, remove and Dispose call holds a monitor lock on the instance.
 */
namespace PMXMLX11
{
	/// <summary>
	/// Implements the __XMLCheck_Event interface explicitly, so the six events are reached through
	/// that interface, and each one forwards to the matching add_ or remove_ method.
	/// </summary>
	internal sealed class __XMLCheck_EventProvider : __XMLCheck_Event, System.IDisposable
	{

		/// <summary>
		/// Set once by the constructor and never cleared, so Init can run again after the
		/// connection point has been released.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink per subscribed delegate. It is null before the first subscription and
		/// again after the last one is removed, and it is non-null exactly when m_ConnectionPoint
		/// is.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Looked up on demand. A null value means there is no live subscription and the next add_
		/// call must run Init.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Precondition: m_ConnectionPointContainer is set, which the constructor guarantees. Init
		/// is called only under the instance lock.
		/// </summary>
		private void Init()
		{
			// The connection point is requested by the GUID of the __XMLCheck type, so one
			// connection point serves all six events.
			System.Guid g = typeof(__XMLCheck).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
			// A fresh list is created here rather than in the constructor, because remove_ and
			// Dispose null it when the connection point is released.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		// Event Support for Event Finish
		public void add_Finish(__XMLCheck_FinishEventHandler _delegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				__XMLCheck_SinkHelper eventSinkHelper = new __XMLCheck_SinkHelper();
				// Advise runs before the sink is stored. If it throws, the sink never enters the
				// list and nothing needs undoing. The cookie is the only way to Unadvise this sink
				// later, so it is kept on the sink itself.
				m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
				// Each sink carries exactly one delegate field. Its other five stay null, so the
				// remove_ methods for other events skip it.
				eventSinkHelper.m_FinishDelegate = _delegate;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Matching uses delegate Equals, so only the first sink holding an equal delegate is
		/// removed. If the same handler was added twice, two removals are needed. A delegate that
		/// was never added falls through with no change.
		/// </summary>
		public void remove_Finish(__XMLCheck_FinishEventHandler _delegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// A null list means nothing is subscribed, or the last sink was already removed,
				// so removing is then a no-op.
				if (m_aEventSinkHelpers != null)
				{
					// The count is taken before the loop. This works only because the loop breaks
					// right after RemoveAt; continuing would read past the shortened list.
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						__XMLCheck_SinkHelper eventSinkHelper = (__XMLCheck_SinkHelper)m_aEventSinkHelpers[i];
						if (eventSinkHelper.m_FinishDelegate != null && eventSinkHelper.m_FinishDelegate.Equals(_delegate))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							// The cookie saved on the sink by Advise identifies which advise
							// connection to drop.
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							// The count still holds the size from before RemoveAt. A value of 1
							// means the list is now empty. For example, with two handlers the
							// first removal sees 2 and keeps the connection point, while the
							// second removal sees 1 and releases it.
							if (count == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// The break ensures only one sink is removed per call.
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		// Event Support for Event Jump
		public void add_Jump(__XMLCheck_JumpEventHandler _delegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				__XMLCheck_SinkHelper eventSinkHelper = new __XMLCheck_SinkHelper();
				// As in add_Finish, a failing Advise leaves the list unchanged.
				m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
				eventSinkHelper.m_JumpDelegate = _delegate;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_Jump(__XMLCheck_JumpEventHandler _delegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						__XMLCheck_SinkHelper eventSinkHelper = (__XMLCheck_SinkHelper)m_aEventSinkHelpers[i];
						// A sink added for another event has a null m_JumpDelegate and is skipped,
						// so the same delegate object subscribed to two events is removed only
						// from this one.
						if (eventSinkHelper.m_JumpDelegate != null && eventSinkHelper.m_JumpDelegate.Equals(_delegate))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							if (count == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		// Event Support for Event StartDataCheck
		public void add_StartDataCheck(__XMLCheck_StartDataCheckEventHandler _delegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					// Any of the six add_ methods can be first, and whichever runs first performs
					// the lookup for all of them.
					Init();
				}
				__XMLCheck_SinkHelper eventSinkHelper = new __XMLCheck_SinkHelper();
				m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
				eventSinkHelper.m_StartDataCheckDelegate = _delegate;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_StartDataCheck(__XMLCheck_StartDataCheckEventHandler _delegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						__XMLCheck_SinkHelper eventSinkHelper = (__XMLCheck_SinkHelper)m_aEventSinkHelpers[i];
						if (eventSinkHelper.m_StartDataCheckDelegate != null && eventSinkHelper.m_StartDataCheckDelegate.Equals(_delegate))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							if (count == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								// Both fields are nulled together to keep the invariant that the
								// list exists only while a connection point is held.
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		// Event Support for Event ListHide
		public void add_ListHide(__XMLCheck_ListHideEventHandler _delegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				__XMLCheck_SinkHelper eventSinkHelper = new __XMLCheck_SinkHelper();
				m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
				// The sink's event-specific delegate is set after Advise, mirroring the other add_
				// methods.
				eventSinkHelper.m_ListHideDelegate = _delegate;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_ListHide(__XMLCheck_ListHideEventHandler _delegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						__XMLCheck_SinkHelper eventSinkHelper = (__XMLCheck_SinkHelper)m_aEventSinkHelpers[i];
						if (eventSinkHelper.m_ListHideDelegate != null && eventSinkHelper.m_ListHideDelegate.Equals(_delegate))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							// The release happens only when this was the last sink of any event
							// kind, not the last ListHide sink.
							if (count == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		// Event Support for Event ListShow
		public void add_ListShow(__XMLCheck_ListShowEventHandler _delegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				__XMLCheck_SinkHelper eventSinkHelper = new __XMLCheck_SinkHelper();
				m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
				eventSinkHelper.m_ListShowDelegate = _delegate;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_ListShow(__XMLCheck_ListShowEventHandler _delegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						__XMLCheck_SinkHelper eventSinkHelper = (__XMLCheck_SinkHelper)m_aEventSinkHelpers[i];
						if (eventSinkHelper.m_ListShowDelegate != null && eventSinkHelper.m_ListShowDelegate.Equals(_delegate))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							// Unadvise runs after RemoveAt. If it throws, the sink has already
							// left the list and cannot be removed again.
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							if (count == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		// Event Support for Event RequiredHelp
		public void add_RequiredHelp(__XMLCheck_RequiredHelpEventHandler _delegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				__XMLCheck_SinkHelper eventSinkHelper = new __XMLCheck_SinkHelper();
				m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
				eventSinkHelper.m_RequiredHelpDelegate = _delegate;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_RequiredHelp(__XMLCheck_RequiredHelpEventHandler _delegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						__XMLCheck_SinkHelper eventSinkHelper = (__XMLCheck_SinkHelper)m_aEventSinkHelpers[i];
						// The null check comes before Equals, so sinks for other events, whose
						// m_RequiredHelpDelegate is null, never reach the Equals call.
						if (eventSinkHelper.m_RequiredHelpDelegate != null && eventSinkHelper.m_RequiredHelpDelegate.Equals(_delegate))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							if (count == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		// The interface's events call the add_ and remove_ methods above
		event __XMLCheck_FinishEventHandler __XMLCheck_Event.Finish { add { add_Finish(value); } remove { remove_Finish(value); } }
		/// <summary>
		/// Each accessor passes value straight through, so every add on the interface creates a new
		/// sink and connection. No handlers are combined into a single delegate.
		/// </summary>
		event __XMLCheck_JumpEventHandler __XMLCheck_Event.Jump { add { add_Jump(value); } remove { remove_Jump(value); } }
		event __XMLCheck_StartDataCheckEventHandler __XMLCheck_Event.StartDataCheck { add { add_StartDataCheck(value); } remove { remove_StartDataCheck(value); } }
		event __XMLCheck_ListHideEventHandler __XMLCheck_Event.ListHide { add { add_ListHide(value); } remove { remove_ListHide(value); } }
		event __XMLCheck_ListShowEventHandler __XMLCheck_Event.ListShow { add { add_ListShow(value); } remove { remove_ListShow(value); } }
		event __XMLCheck_RequiredHelpEventHandler __XMLCheck_Event.RequiredHelp { add { add_RequiredHelp(value); } remove { remove_RequiredHelp(value); } }

		// EventProvider Constructor
		// Call this constructor by passing a reference to the coclass that implements this interface
		public __XMLCheck_EventProvider(object ObjWithEvents)
		{
			// The cast throws InvalidCastException if the object lacks IConnectionPointContainer.
			// No COM call happens here; the lookup waits for the first subscription.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ObjWithEvents;
		}
		// IDisposable Support
		public void Dispose()
		{
			// Unadvises every subscribed sink and releases the connection point, as removing the
			// last handler does. A later add_ call runs Init again.
			System.Threading.Monitor.Enter(this);
			try
			{
				// The null check makes a second Dispose, or a Dispose with no subscriptions, do
				// nothing.
				if (m_ConnectionPoint != null)
				{
					// The list is not modified here, so the loop runs over every stored sink
					// without breaking early.
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						__XMLCheck_SinkHelper eventSinkHelper = (__XMLCheck_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
			// This call sits outside the lock and runs even when nothing was subscribed.
			System.GC.SuppressFinalize(this);
		}
	}
}
