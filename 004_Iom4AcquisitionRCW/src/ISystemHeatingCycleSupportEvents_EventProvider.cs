/*
 * Bridges COM heating-cycle-support events to .NET delegates. Each add creates a sink helper,
 * advises it on the container's connection point and keeps it in a list. Each remove unadvises the
 * first sink holding an equal delegate. The connection point is looked up lazily on the first add
 * and released when the last sink goes, so a later add looks it up again. A lock on this object
 * serialises Init, add and remove.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Runtime.InteropServices.ComTypes;
    using System.Reflection;

    internal sealed partial class ISystemHeatingCycleSupportEvents_EventProvider : ISystemHeatingCycleSupportEvents_Event, IDisposable
    {
        public ISystemHeatingCycleSupportEvents_EventProvider(object container)
        {
            // Holds the container only weakly, so the provider does not keep the COM object alive.
            // The cast throws InvalidCastException if the argument is not an
            // IConnectionPointContainer.
            this.m_wkConnectionPointContainer =
                new WeakReference((IConnectionPointContainer)container, false /* trackResurrection */);
        }

        private void Init()
        {
            //
            // Initialize the connection point.
            //
            IConnectionPoint ConnectionPoint = null;
            // FindConnectionPoint reports a failing HRESULT as an exception. If the container has
            // already been collected, Target is null and the call throws NullReferenceException.
            Guid EventsInterfaceGuid =
                new Guid(new byte[] { 192, 162, 105, 241, 105, 169, 125, 72, 150, 91, 15, 8, 210, 248, 226, 196 }); // {F169A2C0-A969-487D-965B-0F08D2F8E2C4}
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref EventsInterfaceGuid, out ConnectionPoint);

            m_ConnectionPoint = ConnectionPoint;
            // The list is created only here, so sinks exist only while a connection point is held.
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_SystemHeatingSupportStateChanged(ISystemHeatingCycleSupportEvents_SystemHeatingSupportStateChangedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                // Locking on this keeps lazy Init, adds and removes from interleaving. Exit runs
                // only when lockTaken shows Enter succeeded.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // A null connection point means no sinks are registered, either because none were
                // ever added or because the last one was removed.
                if (null == m_ConnectionPoint)
                {
                    Init();
                }

                // Every add gets its own sink and cookie, so adding the same handler twice makes
                // it run twice per event.
                ISystemHeatingCycleSupportEvents_SinkHelper eventSinkHelper = new ISystemHeatingCycleSupportEvents_SinkHelper();

                int Cookie;
                // Advise hands the sink to the COM source and returns the cookie that Unadvise
                // needs later.
                m_ConnectionPoint.Advise(eventSinkHelper, out Cookie);
                eventSinkHelper.m_dwCookie = Cookie;
                // The delegate is set after Advise. An event arriving in between meets the sink's
                // null check and is not forwarded.
                eventSinkHelper.m_SystemHeatingSupportStateChangedDelegate = handler;

                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_SystemHeatingSupportStateChanged(ISystemHeatingCycleSupportEvents_SystemHeatingSupportStateChangedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (null != m_aEventSinkHelpers)
                {
                    // Count is read once, and the loop stops right after its single RemoveAt.
                    // Example: with sinks for h1 and h2, removing h1 sees Count 2, drops index 0
                    // and keeps the connection point. Removing h2 then sees Count 1 and releases
                    // it.
                    int Count = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < Count; i++)
                    {
                        ISystemHeatingCycleSupportEvents_SinkHelper eventSinkHelper = (ISystemHeatingCycleSupportEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Matches by delegate equality. Removing a handler that was never added,
                        // or removing before any add, changes nothing.
                        if ((null != eventSinkHelper.m_SystemHeatingSupportStateChangedDelegate) &&
                            eventSinkHelper.m_SystemHeatingSupportStateChangedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            // Count 1 means the removed sink was the last, so the connection point
                            // is released and both fields are reset for the next Init.
                            if (1 == Count)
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
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Runs the type's non-public Finalize through reflection, then suppresses finalization so
        /// the garbage collector does not run it again.
        /// </summary>
        public void Dispose()
        {
            typeof(ISystemHeatingCycleSupportEvents_EventProvider)
                .GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A weak reference to the connection point container of the connectable object.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// The event sink helpers.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// The connection point that this container class is connected to.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
    }
}
