namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    using System.Reflection;

    /// <summary>
    /// Container class for connecting to connection points.
    /// </summary>
    internal sealed partial class IAutoTemperatureControlEvents_EventProvider : IAutoTemperatureControlEvents_Event, IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the IAutoTemperatureControlEvents_EventProvider
        /// class to the passed in object.
        /// </summary>
        /// <param name="container">
        /// The IConnectionPointContainer to attach to.
        /// </param>
        public IAutoTemperatureControlEvents_EventProvider(object container)
        {
            // Holds the container weakly so this provider does not keep the connectable object
            // alive. Init needs the object to still exist when the first handler is added.
            this.m_wkConnectionPointContainer =
                new WeakReference((IConnectionPointContainer)container, false /* trackResurrection */);
        }

        /// <summary>
        /// Performs lazy initialization of the event provider upon the first binding to it
        /// by finding the connection point for the source events on the connectable object.
        /// </summary>
        private void Init()
        {
            //
            // Initialize the connection point.
            //
            IConnectionPoint ConnectionPoint = null;
            // These bytes must name the same interface as the Guid on
            // IAutoTemperatureControlEvents, because FindConnectionPoint looks the connection
            // point up by this IID.
            Guid EventsInterfaceGuid =
                new Guid(new byte[] { 254, 232, 240, 227, 114, 69, 99, 68, 154, 248, 167, 149, 229, 184, 151, 105 }); // {E3F0E8FE-4572-4463-9AF8-A795E5B89769}
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref EventsInterfaceGuid, out ConnectionPoint);

            m_ConnectionPoint = ConnectionPoint;
            // The sink list is created together with the connection point, and both go back to
            // null together when the last handler is removed.
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_AutoTemperatureControlStateChanged(IAutoTemperatureControlEvents_AutoTemperatureControlStateChangedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                // Locking on this keeps lazy Init, adds and removes from interleaving. lockTaken
                // makes the finally block exit only a monitor that was actually entered.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (null == m_ConnectionPoint)
                {
                    Init();
                }

                IAutoTemperatureControlEvents_SinkHelper eventSinkHelper = new IAutoTemperatureControlEvents_SinkHelper();

                int Cookie;
                // Each handler gets its own sink and cookie, so adding the same handler twice
                // advises twice and needs two removes.
                m_ConnectionPoint.Advise(eventSinkHelper, out Cookie);
                eventSinkHelper.m_dwCookie = Cookie;
                eventSinkHelper.m_AutoTemperatureControlStateChangedDelegate = handler;

                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_AutoTemperatureControlStateChanged(IAutoTemperatureControlEvents_AutoTemperatureControlStateChangedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (null != m_aEventSinkHelpers)
                {
                    int Count = m_aEventSinkHelpers.Count;

                    // Count is read before RemoveAt. That is sound only because the loop breaks
                    // right after the first match.
                    for (int i = 0; i < Count; i++)
                    {
                        IAutoTemperatureControlEvents_SinkHelper eventSinkHelper = (IAutoTemperatureControlEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((null != eventSinkHelper.m_AutoTemperatureControlStateChangedDelegate) &&
                            eventSinkHelper.m_AutoTemperatureControlStateChangedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);

                            // A count of one means the list is now empty, so the connection point
                            // is released and the next add runs Init again.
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

        public void Dispose()
        {
            // Runs the type's Finalize through reflection, then suppresses finalization so the
            // collector does not run it a second time.
            typeof(IAutoTemperatureControlEvents_EventProvider)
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
