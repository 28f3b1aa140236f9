using Rendario.AccountManagerService.Interface;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Rendario.XT.AccountManagerClientLibraryNet
{
    /// <summary>
    /// Control for operating mode with events telling that operating mode has changed.
    /// </summary>
    public class OperatingModeControlWithEvents
    {
        /// <summary>
        /// Delegate for connecting to event with events.
        /// </summary>
        /// <param name="newMode">New operating mode.</param>
        public delegate void OperatingModeChangedHandler(OperatingMode newMode);

        /// <summary>
        /// Event handler for connecting to event with events.
        /// </summary>
        private OperatingModeChangedHandler operatingModeEventHandler;

        /// <summary>
        /// Object for event sink.
        /// </summary>
        private OperatingModeSink operatingModeSink;

        /// <summary>
        /// Interface for connection point for events.
        /// </summary>
        private IConnectionPoint icp;

        /// <summary>
        /// Event cookie.
        /// </summary>
        private int myEventCookie;

        /// <summary>
        /// Amount of clients registered for events.
        /// If there are no registered clients, the control can unregister the event.
        /// </summary>
        private int registeredClientsCount = 0;

        /// <summary>
        /// Destructor.
        /// </summary>
        ~OperatingModeControlWithEvents()
        {
            // The finalizer runs on the finalizer thread and lowers the client count once,
            // whatever the count is, so the connection point is released if it is still held.
            UnregisterEvents();
        }

        /// <summary>
        /// Gets the current mode.
        /// </summary>
        public OperatingMode Mode { get { return OperatingModeControl.Mode; } }

        /// <summary>
        /// Switches to another mode.
        /// </summary>
        /// <param name="newMode">The new Operating mode.</param>
        public void SwitchOperatingModeTo(OperatingMode newMode)
        {
            OperatingModeControl.SwitchOperatingModeTo(newMode);
        }

        /// <summary>
        /// Event: operation mode has changed.
        /// </summary>
        public event OperatingModeChangedHandler OnOperatingModeChanged
        {
            add
            {
                // Every add raises the client count, but the server connection is made only on the
                // first one; later adds only count.
                RegisterEvents();
                operatingModeEventHandler += value;
            }
            remove
            {
                // The count is lowered even if this handler was never added, so an unmatched
                // remove can unadvise while other handlers are still attached.
                UnregisterEvents();
                operatingModeEventHandler -= value;
            }
        }


        /// <summary>
        /// Connection to controller on com server.
        /// </summary>
        public static IOperatingModeControl ConnectionToService
        {
            get
            {
                InternalServiceStuff.COMService.CreateClassObjectsOnFirstUse();
                var features = InternalServiceStuff.COMService.operatingModeControlInstance;
                return (IOperatingModeControl)features;
            }
        }

        /// <summary>
        /// The server object whose event the sink is attached to.
        /// </summary>
        private static Rendario.AccountManagerService.OperatingModeControl ServiceEvents
        {
            get { return (Rendario.AccountManagerService.OperatingModeControl)ConnectionToService; }
        }

        /// <summary>
        /// Registers events.
        /// </summary>
        private void RegisterEvents()
        {
            registeredClientsCount++;
            // Either field being set means the sink is already advised, so a second connection
            // point is not created.
            if (operatingModeSink != null)
                return;
            if (icp != null)
                return;
            // The sink is attached to the server's event directly, as its connection point would.
            operatingModeSink = new OperatingModeSink();
            operatingModeSink.parent = this;
            ServiceEvents.OnModeChanged += ((IOperatingModeControlEvents)operatingModeSink).OnModeChanged;
        }

        /// <summary>
        /// Tries unregistering events. This will only succeed, if no clients are registered for events.
        /// </summary>
        private void UnregisterEvents()
        {
            registeredClientsCount--;
            // A count of zero or below drops the connection and sets the count back to zero, so
            // extra removes do not drive it negative.
            if (registeredClientsCount <= 0)
            {
                if (operatingModeSink != null)
                    ServiceEvents.OnModeChanged -= ((IOperatingModeControlEvents)operatingModeSink).OnModeChanged;
                icp = null;
                operatingModeSink = null;
                registeredClientsCount = 0;
            }
        }

        /// <summary>
        /// All client will be called from com server to tell, that event happened.
        /// </summary>
        /// <param name="newMode">New operating mode.</param>
        internal void RaiseOnOperatingModeChangedEvent(Rendario.AccountManagerService.Interface.OperatingMode newMode)
        {
            if(this.operatingModeEventHandler != null)
                operatingModeEventHandler((OperatingMode)newMode);
        }
    }

    /// <summary>
    /// Sink for Events.
    /// </summary>
    [GuidAttribute("041CF04A-528F-4BC1-BF15-06A3FBF5B036")]
    class OperatingModeSink : IOperatingModeControlEvents
    {
        public OperatingModeControlWithEvents parent;
        void IOperatingModeControlEvents.OnModeChanged(Rendario.AccountManagerService.Interface.OperatingMode newMode)
        {
            // Called by the server; the value is passed on after a cast between the two
            // OperatingMode enums, which relies on their numbers matching.
            parent.RaiseOnOperatingModeChangedEvent(newMode);
        }
    }
}
