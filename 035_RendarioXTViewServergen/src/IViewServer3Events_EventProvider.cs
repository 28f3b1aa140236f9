/*
 * Maps three .NET events (active view name changed, new view created and view removed) onto one
 * COM connection point of the view server. Every subscription, whatever its event, gets its own
 * sink advised to that connection point with its own cookie, and only that event's field on the
 * sink holds the delegate, so each sink forwards one event. All sinks share one list. The
 * connection point is looked up lazily on the first add and released when the list's last sink is
 * removed, after which the next add starts over. All adds and removes lock the provider.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Rendario.XT.ViewServer.gen
{
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IViewServer3Events_SinkHelper : IViewServer3Events
	{
		/// <summary>
		/// Only one of these three delegates is set on a given sink; the others stay null, so the
		/// sink ignores those callbacks.
		/// </summary>
		public IViewServer3Events_OnActiveViewNameChangedEventHandler m_OnActiveViewNameChangedDelegate = null;
		public IViewServer3Events_OnNewViewCreatedEventHandler m_OnNewViewCreatedDelegate = null;
		public IViewServer3Events_OnViewRemovedEventHandler m_OnViewRemovedDelegate = null;
		/// <summary>
		/// Cookie returned by Advise; remove passes it back to Unadvise to detach exactly this
		/// sink.
		/// </summary>
		public int m_dwCookie = 0;

		public  void OnActiveViewNameChanged(string NewName)
		{
			if(m_OnActiveViewNameChangedDelegate != null)
				m_OnActiveViewNameChangedDelegate(NewName);
		}

		public  void OnNewViewCreated(string ViewName)
		{
			if(m_OnNewViewCreatedDelegate != null)
				m_OnNewViewCreatedDelegate(ViewName);
		}

		public  void OnViewRemoved(string ViewName)
		{
			if(m_OnViewRemovedDelegate != null)
				m_OnViewRemovedDelegate(ViewName);
		}

		internal IViewServer3Events_SinkHelper()
		{
		}

	}


	sealed internal partial class IViewServer3Events_EventProvider : IViewServer3Events_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint = null;
		private void Init()
		{
			IConnectionPoint pConnectionPoint = null;
			// Interface ID of the event interface, given as 16 bytes in Guid byte-array layout,
			// used to pick the connection point.
			Guid tmpGuid = new Guid(new byte[] { 0x60, 0x73, 0x42, 0x68, 0x75, 0x3f, 0x50, 0x42, 0xb7, 0x50, 0xa4, 0xe1, 0x71, 0x36, 0x55, 0xe2 });
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out pConnectionPoint);
			m_ConnectionPoint = pConnectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public void add_OnActiveViewNameChanged(IViewServer3Events_OnActiveViewNameChangedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();
				IViewServer3Events_SinkHelper tmpSinkHelper	= new IViewServer3Events_SinkHelper();
				int tmpCookie;
				// Advise runs before the delegate is stored, so a callback arriving in between
				// reaches a sink with a null delegate and is dropped.
				m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
				tmpSinkHelper.m_dwCookie = tmpCookie;
				tmpSinkHelper.m_OnActiveViewNameChangedDelegate = TheDelegate;
				m_aEventSinkHelpers.Add(tmpSinkHelper);

			}
		}
		public void remove_OnActiveViewNameChanged(IViewServer3Events_OnActiveViewNameChangedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers == null)
					return;
				int iEventCounter, Count	= m_aEventSinkHelpers.Count;
				for(iEventCounter = 0; iEventCounter < Count; iEventCounter++)
				{
					IViewServer3Events_SinkHelper tmpSinkHelper	= (m_aEventSinkHelpers[iEventCounter] as IViewServer3Events_SinkHelper);
					// Sinks made for the other two events have a null field here and are skipped,
					// so only this event's subscriptions can match.
					if( (tmpSinkHelper.m_OnActiveViewNameChangedDelegate != null) && tmpSinkHelper.m_OnActiveViewNameChangedDelegate.Equals(TheDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(iEventCounter);
						m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
						// Because the list is shared, this is the last sink of any event. With one
						// OnNewViewCreated and one OnViewRemoved subscription, Count is 2, and
						// removing either one keeps the connection point.
						if(Count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		public void add_OnNewViewCreated(IViewServer3Events_OnNewViewCreatedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();
				// A delegate added twice gets two sinks and two cookies; each remove detaches only
				// the first match, so it must be removed twice.
				IViewServer3Events_SinkHelper tmpSinkHelper	= new IViewServer3Events_SinkHelper();
				int tmpCookie;
				m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
				tmpSinkHelper.m_dwCookie = tmpCookie;
				tmpSinkHelper.m_OnNewViewCreatedDelegate = TheDelegate;
				m_aEventSinkHelpers.Add(tmpSinkHelper);

			}
		}
		public void remove_OnNewViewCreated(IViewServer3Events_OnNewViewCreatedEventHandler TheDelegate)
		{
			lock(this)
			{
				// Returns quietly when nothing has been added yet or after the last sink was
				// released.
				if(m_aEventSinkHelpers == null)
					return;
				int iEventCounter, Count	= m_aEventSinkHelpers.Count;
				for(iEventCounter = 0; iEventCounter < Count; iEventCounter++)
				{
					IViewServer3Events_SinkHelper tmpSinkHelper	= (m_aEventSinkHelpers[iEventCounter] as IViewServer3Events_SinkHelper);
					if( (tmpSinkHelper.m_OnNewViewCreatedDelegate != null) && tmpSinkHelper.m_OnNewViewCreatedDelegate.Equals(TheDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(iEventCounter);
						m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
						if(Count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		public void add_OnViewRemoved(IViewServer3Events_OnViewRemovedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();
				IViewServer3Events_SinkHelper tmpSinkHelper	= new IViewServer3Events_SinkHelper();
				int tmpCookie;
				m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
				tmpSinkHelper.m_dwCookie = tmpCookie;
				tmpSinkHelper.m_OnViewRemovedDelegate = TheDelegate;
				m_aEventSinkHelpers.Add(tmpSinkHelper);

			}
		}
		public void remove_OnViewRemoved(IViewServer3Events_OnViewRemovedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers == null)
					return;
				int iEventCounter, Count	= m_aEventSinkHelpers.Count;
				for(iEventCounter = 0; iEventCounter < Count; iEventCounter++)
				{
					IViewServer3Events_SinkHelper tmpSinkHelper	= (m_aEventSinkHelpers[iEventCounter] as IViewServer3Events_SinkHelper);
					if( (tmpSinkHelper.m_OnViewRemovedDelegate != null) && tmpSinkHelper.m_OnViewRemovedDelegate.Equals(TheDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(iEventCounter);
						m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
						if(Count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		public IViewServer3Events_EventProvider(Object TheObject)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)TheObject;
		}
		/// <summary>
		/// Calls Finalize directly and then SuppressFinalize, so the garbage collector does not
		/// call it again.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}



}
