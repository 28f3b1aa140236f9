/*
 * Connects .NET handlers for the view-removed event to the COM views object through its connection
 * point. An add looks up the connection point on first use, advises a new sink and keeps it with
 * its cookie; the sink passes the removed view's name to its delegate. A remove unadvises the
 * first sink with an equal delegate, and removing the last one releases the connection point and
 * clears the list.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Rendario.XT.ViewServer.gen
{
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IViewsEvents_SinkHelper : IViewsEvents
	{
		public IViewsEvents_OnViewRemovedEventHandler m_OnViewRemovedDelegate = null;
		public int m_dwCookie = 0;

		public  void OnViewRemoved(string ViewName)
		{
			// The null check keeps a sink that has no delegate yet from throwing when COM calls
			// it.
			if(m_OnViewRemovedDelegate != null)
				m_OnViewRemovedDelegate(ViewName);
		}

		internal IViewsEvents_SinkHelper()
		{
		}

	}


	sealed internal partial class IViewsEvents_EventProvider : IViewsEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint = null;
		private void Init()
		{
			IConnectionPoint pConnectionPoint = null;
			Guid tmpGuid = new Guid(new byte[] { 0xf0, 0x30, 0x31, 0xc9, 0x06, 0x9c, 0x06, 0x49, 0xa5, 0x92, 0x14, 0x6f, 0x89, 0xf3, 0xbb, 0xcd });
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out pConnectionPoint);
			m_ConnectionPoint = pConnectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public void add_OnViewRemoved(IViewsEvents_OnViewRemovedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();
				IViewsEvents_SinkHelper tmpSinkHelper	= new IViewsEvents_SinkHelper();
				int tmpCookie;
				m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
				tmpSinkHelper.m_dwCookie = tmpCookie;
				tmpSinkHelper.m_OnViewRemovedDelegate = TheDelegate;
				m_aEventSinkHelpers.Add(tmpSinkHelper);

			}
		}
		public void remove_OnViewRemoved(IViewsEvents_OnViewRemovedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers == null)
					return;
				int iEventCounter, Count	= m_aEventSinkHelpers.Count;
				// The loop bound uses the count read before removal; the break after the first
				// match keeps the loop from indexing past the shrunken list.
				for(iEventCounter = 0; iEventCounter < Count; iEventCounter++)
				{
					IViewsEvents_SinkHelper tmpSinkHelper	= (m_aEventSinkHelpers[iEventCounter] as IViewsEvents_SinkHelper);
					if( (tmpSinkHelper.m_OnViewRemovedDelegate != null) && tmpSinkHelper.m_OnViewRemovedDelegate.Equals(TheDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(iEventCounter);
						m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
						if(Count <= 1)
						{
							// ReleaseComObject drops the runtime wrapper's reference to the
							// connection point, and nulling both fields makes the next add call
							// Init again.
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		public IViewsEvents_EventProvider(Object TheObject)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)TheObject;
		}
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}



}
