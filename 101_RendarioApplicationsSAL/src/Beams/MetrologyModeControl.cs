/*
 * Presents metrology mode as a writable boolean backed by the object model item "TurnOn" under the
 * given object name, plus an auto metrology mode object at "AutoMetrologyMode". Availability,
 * controllability and the target value are read live from the TurnOn item. The item's change
 * events are raised again with this control as sender. A write goes through only when the item
 * reports that it is controllable.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.Beams
{
    internal class MetrologyModeControl : IMetrologyModeControl
    {
        public MetrologyModeControl(ISessionInformation sessionInfo, string objectModelObjectName)
        {
            // For an object name "X.Beam" this gives "X.Beam.TurnOn"; the auto mode path below is
            // built the same way.
            string turnOnPath = string.Format("{0}.{1}", objectModelObjectName, turnOnName);
            turnOn = new ObjectModelControlItemBoolean(sessionInfo, turnOnPath);
            // The item's events can only be subscribed when it exists on this system.
            if (turnOn.IsAvailable)
            {
                // The lambdas drop the item's own sender and forward the event args unchanged, so
                // subscribers see this control as the source.
                turnOn.TargetValueChanged += (sender, e) => OnTargetValueChanged(e);
                turnOn.ControllableChanged += (sender, e) => OnControllableChanged(e);
            }

            string autoMetrologyModePath = string.Format("{0}.{1}", objectModelObjectName, autoMetrologyModeControlObjectModelName);
            autoMetrologyMode = SalLogger.Create<ElectronBeamAutoBeamMode, IElectronBeamAutoBeamMode>(sessionInfo, autoMetrologyModePath);
        }

        private const string autoMetrologyModeControlObjectModelName = "AutoMetrologyMode";
        private const string turnOnName = "TurnOn";

        private readonly IElectronBeamAutoBeamMode autoMetrologyMode;

        private ObjectModelControlItemBoolean turnOn;

        #region IMetrologyModeControl Members
        #region IIsAvailable
        public virtual bool IsAvailable
        {
            get
            {
                // Reading this tells callers whether the constructor subscribed to the item's
                // events; when it is false, the forwarded events never fire.
                return turnOn.IsAvailable;
            }

        }
        #endregion

        #region IWritableTargetValue<bool>
        /// <summary>
        /// set the electron beam in Metrology mode. Exception if not allowed due to instrument configuration
        /// </summary>
        public bool TargetValue
        {
            get
            {
                return turnOn.TargetValue;
            }
            set
            {
                // Controllability is checked on every write. When it is false, nothing is sent and
                // NotSupportedException is thrown instead.
                if (turnOn.IsControllable)
                {
                    turnOn.TargetValue = value;
                }
                else
                {

                    throw new NotSupportedException("Metrology Mode is not controllable on this system. Cannot directly change value.");
                }
            }
        }

        /// <summary>
        /// Raised when the TurnOn item's target value changes.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<bool>> TargetValueChanged;

        protected void OnTargetValueChanged(Rendario.EventArgs<bool> e)
        {
            // Copying the delegate to a local first means an unsubscription between the null check
            // and the call cannot cause a NullReferenceException.
            EventHandler<Rendario.EventArgs<bool>> handler = TargetValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        public IElectronBeamAutoBeamMode AutoMetrologyMode
        {
            get { return autoMetrologyMode; }
        }

        public bool IsControllable
        {
            get
            {
                return turnOn.IsControllable;
            }

        }

        protected void OnControllableChanged(Rendario.EventArgs<bool> e)
        {
            EventHandler<Rendario.EventArgs<bool>> handler = ControllableChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raised when the TurnOn item's controllability changes.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<bool>> ControllableChanged;

        #endregion
    }
}
