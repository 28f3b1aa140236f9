/*
 * Turns the COM connection-point protocol into a .NET event. Each add advises a new SinkHelper on
 * the connection point and keeps its cookie. Each remove finds the first helper holding an equal
 * delegate, unadvises it and drops it. The connection point is looked up on the first add and
 * released after the last helper is removed, so a later add looks it up again. Adds and removes
 * lock the provider instance, so only one runs at a time.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Rendario.XT.Gui.gen
{
	internal sealed partial class IConfiguratorEvents_EventProvider : IConfiguratorEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Requires m_ConnectionPointContainer from the constructor; it fetches the connection
		/// point for the Guid built from the bytes below and starts an empty helper list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ppCP = null;
			Guid riid = new Guid(new byte[]
			{
				202,
				255,
				81,
				141,
				0,
				25,
				91,
				66,
				176,
				207,
				
				114,
				214,
				26,
				3,
				16,
				109
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
			this.m_ConnectionPoint = ppCP;
			// The list is created only here, which is why remove can set it to null and a later
			// add can rebuild it.
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public void add_OnConfigurationChanged(IConfiguratorEvents_OnConfigurationChangedEventHandler value)
		{
			// Locking on this shares the monitor with any other code that locks the same provider
			// instance.
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				IConfiguratorEvents_SinkHelper helper = new IConfiguratorEvents_SinkHelper();
				int dwCookie = 0;
				// Advise runs before the delegate is stored; a callback arriving in between finds
				// a null delegate, and the helper's null check ignores it.
				this.m_ConnectionPoint.Advise(helper, out dwCookie);
				// The cookie is kept so remove can pass it to Unadvise.
				helper.m_dwCookie = dwCookie;
				helper.m_OnConfigurationChangedDelegate = value;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_OnConfigurationChanged(IConfiguratorEvents_OnConfigurationChangedEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				// The list is null before the first add and after the last removal, so a remove at
				// those times does nothing.
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							IConfiguratorEvents_SinkHelper helper = (IConfiguratorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Delegate equality compares target and method; if a handler was added
							// twice, it needs two removes, since each call drops only the first
							// match.
							if (helper.m_OnConfigurationChangedDelegate != null && helper.m_OnConfigurationChangedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// count is the size before RemoveAt, so count 1 means the list is
								// now empty and the connection point can be released.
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

		/// <summary>
		/// The cast throws InvalidCastException if pContainer does not implement
		/// IConnectionPointContainer.
		/// </summary>
		public IConfiguratorEvents_EventProvider(object pContainer)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
		}

		public void Dispose()
		{
			// Invokes Finalize through reflection, which dispatches to the most derived override,
			// then suppresses finalization so it does not run a second time.
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
