/*
 * Wraps a boolean object-model item named TurnOn under the given object name. It exposes that
 * item's value, availability and controllability, and re-raises the item's change events with this
 * object as sender. It also creates an AutoMetrologyMode item under the same object name through
 * SalLogger.Create. Writing TargetValue is passed through only when the TurnOn item is
 * controllable; otherwise it throws NotSupportedException.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class MetrologyModeControl : IMetrologyModeControl
    {
        private const string autoMetrologyModeControlObjectModelName = "AutoMetrologyMode";
        private const string turnOnName = "TurnOn";
        private readonly IElectronBeamAutoBeamMode autoMetrologyMode;
        private ObjectModelControlItemBoolean turnOn;

        public MetrologyModeControl(ISessionInformation sessionInfo, string objectModelObjectName)
        {
            // Example: for the object name "A.B" this gives "A.B.TurnOn", and the auto mode item
            // below becomes "A.B.AutoMetrologyMode".
            string name = string.Format("{0}.{1}", objectModelObjectName, turnOnName);
            turnOn = new ObjectModelControlItemBoolean(sessionInfo, name);
            // The item's events can only be subscribed when it exists on this system.
            if (turnOn.IsAvailable)
            {
                // The forwarders ignore the item's sender and raise this class's events, so
                // subscribers receive this object as sender. When the item is unavailable, these
                // events never fire.
                turnOn.TargetValueChanged += (sender, e) => OnTargetValueChanged(e);
                turnOn.ControllableChanged += (sender, e) => OnControllableChanged(e);
            }

            string autoModeName = string.Format("{0}.{1}", objectModelObjectName,
                autoMetrologyModeControlObjectModelName);
            autoMetrologyMode = SalLogger.Create<ElectronBeamAutoBeamMode, IElectronBeamAutoBeamMode>(
                sessionInfo, autoModeName);
        }

        /// <summary>
        /// Availability follows the TurnOn item only, not the auto mode item. The property is
        /// virtual, so a derived type can change this rule.
        /// </summary>
        public virtual bool IsAvailable
        {
            get
            {
                return turnOn.IsAvailable;
            }
        }

        public bool TargetValue
        {
            get
            {
                return turnOn.TargetValue;
            }
            set
            {
                // Controllability is checked on every write, so if it changes at run time, the
                // next write follows the new state.
                if (turnOn.IsControllable)
                {
                    turnOn.TargetValue = value;
                }
                else
                {
                    throw new System.NotSupportedException(
                        "Metrology Mode is not controllable on this system. Cannot directly change value.");
                }
            }
        }

        /// <summary>
        /// Raised when the TurnOn item's target value changes.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<bool>> TargetValueChanged;

        protected void OnTargetValueChanged(Rendario.EventArgs<bool> e)
        {
            // Copying the delegate to a local before the null check means a concurrent unsubscribe
            // cannot null it between the check and the call.
            System.EventHandler<Rendario.EventArgs<bool>> handler = TargetValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public IElectronBeamAutoBeamMode AutoMetrologyMode
        {
            get
            {
                return autoMetrologyMode;
            }
        }


        public bool IsControllable
        {
            get
            {
                return turnOn.IsControllable;
            }
        }


        public event System.EventHandler<Rendario.EventArgs<bool>> ControllableChanged;

        protected void OnControllableChanged(Rendario.EventArgs<bool> e)
        {
            // Uses the same local-copy pattern as OnTargetValueChanged, for the same reason.
            System.EventHandler<Rendario.EventArgs<bool>> handler = this.ControllableChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
