/*
 * Adapts the memento's COM connection point to a .NET event. Each add wraps the delegate in a new
 * SinkHelper, advises it and stores the cookie. Each remove unadvises the first helper with an
 * equal delegate. The connection point is fetched on the first add and released once the last
 * helper is removed, and a later add fetches it again. Both paths run under a lock on this
 * instance.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Rendario.XT.Gui.gen
{
	internal sealed partial class IUserMementoEvents_EventProvider : IUserMementoEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Needs the container set by the constructor; it looks up the connection point for the
		/// Guid built from the byte array and starts a fresh helper list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ppCP = null;
			Guid riid = new Guid(new byte[]
			{
				50,
				82,
				131,
				90,
				250,
				69,
				102,
				75,
				133,
				76,
				
				114,
				93,
				217,
				26,
				31,
				21
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
			this.m_ConnectionPoint = ppCP;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public void add_OnUserMementoChanged(IUserMementoEvents_OnUserMementoChangedEventHandler value)
		{
			// The lock is on this instance, so it is shared with any other code that locks the
			// provider.
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				IUserMementoEvents_SinkHelper helper = new IUserMementoEvents_SinkHelper();
				int dwCookie = 0;
				// If a callback comes before the delegate is assigned below, the helper's null
				// check skips it.
				this.m_ConnectionPoint.Advise(helper, out dwCookie);
				// The cookie is kept for the Unadvise call in remove.
				helper.m_dwCookie = dwCookie;
				helper.m_OnUserMementoChangedDelegate = value;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_OnUserMementoChanged(IUserMementoEvents_OnUserMementoChangedEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				// A null list means nothing was ever added or the last handler was already
				// removed, so the call has no effect.
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							IUserMementoEvents_SinkHelper helper = (IUserMementoEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Delegates compare by target and method; only the first match is
							// removed, so a handler added twice needs two removes.
							if (helper.m_OnUserMementoChangedDelegate != null && helper.m_OnUserMementoChangedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// count was read before RemoveAt; a value of 1 means no helpers
								// remain, so the connection point is released and both fields
								// reset for a fresh Init.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < count);
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public IUserMementoEvents_EventProvider(object pContainer)
		{
			// Throws InvalidCastException when pContainer is not a connection-point container.
			this.m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
		}

		public void Dispose()
		{
			// Runs the most derived Finalize through reflection, then stops the finalizer thread
			// from running it again.
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
