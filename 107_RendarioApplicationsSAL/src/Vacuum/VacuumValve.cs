/*
 * ValveControl simulates a valve by owning four hinted actions, close, open, lock-open and
 * unlock-opened, each built around the private method it triggers, plus one lock client shared by
 * the two lock actions. Each method changes which actions may start; opening and closing also step
 * the valve state, with a 1000 ms blocking sleep between the transitional and final state.
 * SetValveState updates open and close startability and raises ValveStateChanged on every call.
 * After construction the valve is Closed, with Open and UnlockOpened startable and Close and
 * LockOpen not.
 */
using System;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Infrastructure;
namespace Rendario.Applications.SAL.Vacuum
{
    public class ValveClose : ActionWithHint, IValveClose
    {
        public ValveClose(Action startNotification)
            : base(startNotification, "ValveClose")
        { }
    }

    public class ValveLockOpen : ActionWithHint, IValveLockOpen
    {
        public ValveLockOpen(Action startNotification, ValveLockClient lockClient)
            : base(startNotification, "ValveLockOpen")
        {
            // Both lock actions get the single ValveLockClient created by ValveControl, so they
            // report the same client.
            if (null == lockClient)
            {
                throw new ArgumentNullException("lockClient must not be null");
            }
            this.lockClient = lockClient;
        }
        private ValveLockClient lockClient;
        public IValveLockClient ValveLockClient { get { return lockClient; } }
    }

    public class ValveOpen : ActionWithHint, IValveOpen
    {
        public ValveOpen(Action startNotification)
            : base(startNotification, "ValveOpen")
        { }
    }

    public class ValveUnlockOpened : ActionWithHint, IValveUnlockOpened
    {
        public ValveUnlockOpened(Action startNotification, ValveLockClient lockClient)
            : base(startNotification, "ValveUnlockOpened")
        {
            if (null == lockClient)
            {
                throw new ArgumentNullException("lockClient must not be null");
            }
            this.lockClient = lockClient;
        }

        private ValveLockClient lockClient;
        public IValveLockClient ValveLockClient { get { return lockClient; } }
    }
    public class ValveLockClient : IValveLockClient
    {
        private LoadlockAccessClient client;
        private string name = string.Empty;
        public ValveLockClient(string name)
        {
            this.name = name;
        }
        public LoadlockAccessClient LockClient
        {
            get { return client; }
            set
            {
                client = value;
                // Every assignment is logged, including null, with the client shown through its
                // string form.
                SalLogger.Log(string.Format("Setting lock client '{0}' to {1}.", name, client));
            }
        }
    }
    public class ValveControl : IsAvailableDefault
    {
        public event EventHandler<EventArgs<VacuumValveState>> ValveStateChanged;
        private ValveClose valveClose;
        private ValveOpen valveOpen;
        private ValveLockOpen valveLockOpen;
        private ValveUnlockOpened valveUnlockOpened;
        private ValveLockClient lockClient;
        /// <summary>
        /// Milliseconds that opening and closing block the caller between the transitional and the
        /// final state.
        /// </summary>
        private int ValveTransitionTime = 1000;
        private string name = string.Empty;
        private VacuumValveState state = VacuumValveState.Unknown;

        public ValveControl(bool available, string name)
            : base(available)
        {
            this.name = name;
            lockClient = new ValveLockClient(name);
            valveClose = new ValveClose(ValveClosing);
            valveOpen = new ValveOpen(ValveOpening);
            valveLockOpen = new ValveLockOpen(ValveLocking, lockClient);
            valveUnlockOpened = new ValveUnlockOpened(ValveUnlocking, lockClient);
            // Must follow creation of all four actions. It disables Close and LockOpen and enables
            // UnlockOpened; SetValveState(Closed) then enables Open.
            ValveLocking();
            SetValveState(VacuumValveState.Closed);//define default
        }
        public string Name { get { return name; } }


        public IValveClose Close { get { return valveClose; } }
        public IValveLockOpen LockOpen { get { return valveLockOpen; } }
        public IValveOpen Open { get { return valveOpen; } }
        public IValveUnlockOpened UnlockOpened { get { return valveUnlockOpened; } }

        private void ValveClosing()
        {
            // Closing falls into the default branch of SetValveState, disabling both Open and
            // Close until the valve reports Closed.
            SetValveState(VacuumValveState.Closing);
            valveLockOpen.SetIsStartable(false);
            // Both lock actions stay disabled after closing; only ValveUnlocking or ValveLocking
            // re-enables one of them.
            valveUnlockOpened.SetIsStartable(false);
            System.Threading.Thread.Sleep(ValveTransitionTime);
            SetValveState(VacuumValveState.Closed);
        }
        private void ValveOpening()
        {
            SetValveState(VacuumValveState.Opening);
            System.Threading.Thread.Sleep(ValveTransitionTime);
            SetValveState(VacuumValveState.Open);
            // After Open is reached, LockOpen and Close become startable and UnlockOpened is
            // disabled.
            ValveUnlocking();
        }
        private void ValveLocking()
        {
            // While locked open, Close and LockOpen are blocked and only UnlockOpened can start.
            valveClose.SetIsStartable(false);
            valveLockOpen.SetIsStartable(false);
            valveUnlockOpened.SetIsStartable(true);
        }
        private void ValveUnlocking()
        {
            valveLockOpen.SetIsStartable(true);
            valveUnlockOpened.SetIsStartable(false);
            valveClose.SetIsStartable(true);
        }

        public VacuumValveState State { get { return state; } }

        /// <summary>
        /// Closed enables only Open, Open enables only Close, and every transitional or Unknown
        /// state disables both.
        /// </summary>
        public virtual void SetValveState(VacuumValveState state)
        {
            switch (state)
            {
                case VacuumValveState.Closed:
                    valveOpen.SetIsStartable(true);
                    valveClose.SetIsStartable(false);
                    break;
                case VacuumValveState.Open:
                    valveOpen.SetIsStartable(false);
                    valveClose.SetIsStartable(true);
                    break;
                default:
                    valveOpen.SetIsStartable(false);
                    valveClose.SetIsStartable(false);
                    break;
            }

            // The state is stored after startability is updated, so handlers of ValveStateChanged
            // see actions that already match it; the event fires even when the state is unchanged.
            this.state = state;
            if (null != ValveStateChanged)
            {
                ValveStateChanged(this, new EventArgs<VacuumValveState>(this.state));
            }

        }
    }
}
