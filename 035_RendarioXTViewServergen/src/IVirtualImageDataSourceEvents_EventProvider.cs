/*
 * Lets .NET code subscribe to three notifications from the COM virtual image data source:
 * connection changes, which carry a bool, and paused image or paused memento changes, which carry
 * no data. Each add advises a new sink to the source's connection point, fills in only that
 * event's delegate field and keeps the sink in a list shared by all three events. Each remove
 * unadvises and drops the first sink whose field for that event equals the given delegate. The
 * connection point is looked up on the first add and released when the last sink of any event
 * goes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Rendario.XT.ViewServer.gen
{
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IVirtualImageDataSourceEvents_SinkHelper : IVirtualImageDataSourceEvents
	{
		/// <summary>
		/// Each sink carries one delegate in one of these fields; COM calls to the others find null
		/// and do nothing.
		/// </summary>
		public IVirtualImageDataSourceEvents_OnConnectedChangedEventHandler m_OnConnectedChangedDelegate = null;
		public IVirtualImageDataSourceEvents_OnPausedImageChangedEventHandler m_OnPausedImageChangedDelegate = null;
		public IVirtualImageDataSourceEvents_OnPausedMementoChangedEventHandler m_OnPausedMementoChangedDelegate = null;
		/// <summary>
		/// Set from Advise right after the sink is registered; it is the only handle Unadvise
		/// accepts for this sink.
		/// </summary>
		public int m_dwCookie = 0;

		public  void OnConnectedChanged(bool bIsConnected)
		{
			if(m_OnConnectedChangedDelegate != null)
				m_OnConnectedChangedDelegate(bIsConnected);
		}

		public  void OnPausedImageChanged()
		{
			if(m_OnPausedImageChangedDelegate != null)
				m_OnPausedImageChangedDelegate();
		}

		public  void OnPausedMementoChanged()
		{
			if(m_OnPausedMementoChangedDelegate != null)
				m_OnPausedMementoChangedDelegate();
		}

		internal IVirtualImageDataSourceEvents_SinkHelper()
		{
		}

	}


	sealed internal partial class IVirtualImageDataSourceEvents_EventProvider : IVirtualImageDataSourceEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint = null;
		/// <summary>
		/// Called with the lock held by an add, and only while m_ConnectionPoint is null: on first
		/// use or after the last sink was removed.
		/// </summary>
		private void Init()
		{
			IConnectionPoint pConnectionPoint = null;
			Guid tmpGuid = new Guid(new byte[] { 0x90, 0xf9, 0xa5, 0xaa, 0x11, 0x5d, 0xbf, 0x49, 0x89, 0x33, 0xfc, 0x29, 0xb5, 0xa7, 0x39, 0x16 });
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out pConnectionPoint);
			// The list is created together with the connection point, so m_aEventSinkHelpers being
			// null means no connection point is held.
			m_ConnectionPoint = pConnectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public void add_OnConnectedChanged(IVirtualImageDataSourceEvents_OnConnectedChangedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();
				IVirtualImageDataSourceEvents_SinkHelper tmpSinkHelper	= new IVirtualImageDataSourceEvents_SinkHelper();
				int tmpCookie;
				// If Advise throws, the new sink is never added to the list, so no cookie is kept
				// for it.
				m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
				tmpSinkHelper.m_dwCookie = tmpCookie;
				tmpSinkHelper.m_OnConnectedChangedDelegate = TheDelegate;
				m_aEventSinkHelpers.Add(tmpSinkHelper);

			}
		}
		public void remove_OnConnectedChanged(IVirtualImageDataSourceEvents_OnConnectedChangedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers == null)
					return;
				// Example: with sinks for OnPausedImageChanged and OnConnectedChanged in the list,
				// Count is 2, so removing the OnConnectedChanged handler unadvises its sink but
				// keeps the connection point for the other.
				int iEventCounter, Count	= m_aEventSinkHelpers.Count;
				for(iEventCounter = 0; iEventCounter < Count; iEventCounter++)
				{
					IVirtualImageDataSourceEvents_SinkHelper tmpSinkHelper	= (m_aEventSinkHelpers[iEventCounter] as IVirtualImageDataSourceEvents_SinkHelper);
					// Delegate equality compares target and method, so a new delegate built from
					// the same method and object still matches.
					if( (tmpSinkHelper.m_OnConnectedChangedDelegate != null) && tmpSinkHelper.m_OnConnectedChangedDelegate.Equals(TheDelegate))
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
		public void add_OnPausedImageChanged(IVirtualImageDataSourceEvents_OnPausedImageChangedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();
				IVirtualImageDataSourceEvents_SinkHelper tmpSinkHelper	= new IVirtualImageDataSourceEvents_SinkHelper();
				int tmpCookie;
				m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
				tmpSinkHelper.m_dwCookie = tmpCookie;
				tmpSinkHelper.m_OnPausedImageChangedDelegate = TheDelegate;
				m_aEventSinkHelpers.Add(tmpSinkHelper);

			}
		}
		public void remove_OnPausedImageChanged(IVirtualImageDataSourceEvents_OnPausedImageChangedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers == null)
					return;
				int iEventCounter, Count	= m_aEventSinkHelpers.Count;
				for(iEventCounter = 0; iEventCounter < Count; iEventCounter++)
				{
					IVirtualImageDataSourceEvents_SinkHelper tmpSinkHelper	= (m_aEventSinkHelpers[iEventCounter] as IVirtualImageDataSourceEvents_SinkHelper);
					// Removing a handler that was never added matches nothing and leaves the list
					// and the connection point unchanged.
					if( (tmpSinkHelper.m_OnPausedImageChangedDelegate != null) && tmpSinkHelper.m_OnPausedImageChangedDelegate.Equals(TheDelegate))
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
		public void add_OnPausedMementoChanged(IVirtualImageDataSourceEvents_OnPausedMementoChangedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();
				IVirtualImageDataSourceEvents_SinkHelper tmpSinkHelper	= new IVirtualImageDataSourceEvents_SinkHelper();
				int tmpCookie;
				m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
				tmpSinkHelper.m_dwCookie = tmpCookie;
				tmpSinkHelper.m_OnPausedMementoChangedDelegate = TheDelegate;
				m_aEventSinkHelpers.Add(tmpSinkHelper);

			}
		}
		public void remove_OnPausedMementoChanged(IVirtualImageDataSourceEvents_OnPausedMementoChangedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers == null)
					return;
				int iEventCounter, Count	= m_aEventSinkHelpers.Count;
				for(iEventCounter = 0; iEventCounter < Count; iEventCounter++)
				{
					IVirtualImageDataSourceEvents_SinkHelper tmpSinkHelper	= (m_aEventSinkHelpers[iEventCounter] as IVirtualImageDataSourceEvents_SinkHelper);
					if( (tmpSinkHelper.m_OnPausedMementoChangedDelegate != null) && tmpSinkHelper.m_OnPausedMementoChangedDelegate.Equals(TheDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(iEventCounter);
						m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
						if(Count <= 1)
						{
							// Release happens only when the removed sink was the sole entry,
							// because Count still holds the size from before RemoveAt.
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Stores the source as a connection-point container; the cast fails at once if it is not
		/// one, and no COM call is made until the first add.
		/// </summary>
		public IVirtualImageDataSourceEvents_EventProvider(Object TheObject)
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
