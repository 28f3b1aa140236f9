/*
 * Turns .NET subscriptions to the active-beam-changed event into COM connection-point advisories.
 * Each add creates a fresh sink, advises it to the source's connection point and records it; COM
 * then calls the sink, which forwards the beam type to its delegate. Each remove unadvises the
 * first sink holding an equal delegate, and dropping the last sink releases the connection point,
 * so the next add looks it up again. Both run under a lock on the provider.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Rendario.XT.ViewServer.gen
{
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IDualBeamDataSourceEvents_SinkHelper : IDualBeamDataSourceEvents
	{
		public IDualBeamDataSourceEvents_OnActiveBeamChangedEventHandler m_OnActiveBeamChangedDelegate = null;
		public int m_dwCookie = 0;

		public  void OnActiveBeamChanged(Rendario.XT.Instrument.gen.enDBBeamType BeamType)
		{
			// A sink whose delegate is not yet set (between Advise and the assignment) silently
			// drops the event.
			if(m_OnActiveBeamChangedDelegate != null)
				m_OnActiveBeamChangedDelegate(BeamType);
		}

		internal IDualBeamDataSourceEvents_SinkHelper()
		{
		}

	}


	sealed internal partial class IDualBeamDataSourceEvents_EventProvider : IDualBeamDataSourceEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint = null;
		private void Init()
		{
			IConnectionPoint pConnectionPoint = null;
			Guid tmpGuid = new Guid(new byte[] { 0x74, 0x42, 0xbb, 0xdd, 0x37, 0xbb, 0x62, 0x40, 0x87, 0xb3, 0xbe, 0x55, 0x19, 0x73, 0xe1, 0xd1 });
			// A failed lookup throws before m_ConnectionPoint is assigned, so the next add retries
			// Init.
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out pConnectionPoint);
			m_ConnectionPoint = pConnectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public void add_OnActiveBeamChanged(IDualBeamDataSourceEvents_OnActiveBeamChangedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();
				IDualBeamDataSourceEvents_SinkHelper tmpSinkHelper	= new IDualBeamDataSourceEvents_SinkHelper();
				int tmpCookie;
				m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
				tmpSinkHelper.m_dwCookie = tmpCookie;
				tmpSinkHelper.m_OnActiveBeamChangedDelegate = TheDelegate;
				m_aEventSinkHelpers.Add(tmpSinkHelper);

			}
		}
		public void remove_OnActiveBeamChanged(IDualBeamDataSourceEvents_OnActiveBeamChangedEventHandler TheDelegate)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers == null)
					return;
				// Count is taken before RemoveAt, so Count <= 1 means the removed sink was the
				// only one left.
				int iEventCounter, Count	= m_aEventSinkHelpers.Count;
				for(iEventCounter = 0; iEventCounter < Count; iEventCounter++)
				{
					IDualBeamDataSourceEvents_SinkHelper tmpSinkHelper	= (m_aEventSinkHelpers[iEventCounter] as IDualBeamDataSourceEvents_SinkHelper);
					if( (tmpSinkHelper.m_OnActiveBeamChangedDelegate != null) && tmpSinkHelper.m_OnActiveBeamChangedDelegate.Equals(TheDelegate))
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
		public IDualBeamDataSourceEvents_EventProvider(Object TheObject)
		{
			// Throws InvalidCastException if the source object is not a connection-point
			// container.
			m_ConnectionPointContainer = (IConnectionPointContainer)TheObject;
		}
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}



}
