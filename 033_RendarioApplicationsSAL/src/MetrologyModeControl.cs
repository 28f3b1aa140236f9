/*
 * Wraps the boolean "TurnOn" control item under the given object model name, together with an auto
 * metrology mode object. Availability, controllability and the target value all come from that
 * item. Its change events are forwarded as this object's events when the item is available. The
 * target value can be written only while the item is controllable.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.EventArgs;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL
{
    class MetrologyModeControl : IMetrologyModeControl
    {
        private const string autoMetrologyModeControlObjectModelName = "AutoMetrologyMode";
        private const string turnOnName = "TurnOn";
        
        private readonly IElectronBeamAutoBeamMode autoMetrologyMode;
        private ObjectModelControlItemBoolean turnOn;

        public MetrologyModeControl(ISessionInformation sessionInfo, string objectModelObjectName)
        {
            // For objectModelObjectName "Beam", this yields "Beam.TurnOn".
            var turnOnNameName = string.Format("{0}.{1}", objectModelObjectName, turnOnName);
            this.turnOn = new ObjectModelControlItemBoolean(sessionInfo, turnOnNameName);
            // The item's events can only be subscribed when it exists on this system.
            if (this.turnOn.IsAvailable)
            {
                // The lambdas pass the event args on unchanged but raise them with this instance
                // as sender. When the item is unavailable, nothing is subscribed, so this object's
                // events never fire.
                this.turnOn.TargetValueChanged += (sender, e) => OnTargetValueChanged(e);
                this.turnOn.ControllableChanged += (sender, e) => OnControllableChanged(e);
            }

            var autoMetrologyModeName = string.Format("{0}.{1}", objectModelObjectName, autoMetrologyModeControlObjectModelName);
            // Created whatever the availability of TurnOn, for objectModelObjectName "Beam" under
            // "Beam.AutoMetrologyMode".
            this.autoMetrologyMode = SalLogger.Create<ElectronBeamAutoBeamMode, IElectronBeamAutoBeamMode>(sessionInfo, autoMetrologyModeName);
        }

        public virtual bool IsAvailable
        {
            get { return turnOn.IsAvailable; }
        }

        public bool TargetValue
        {
            get
            {
                return turnOn.TargetValue;
            }

            set
            {
                // Writing while the item is not controllable throws NotSupportedException instead
                // of being ignored.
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

        public event EventHandler<EventArgs<bool>> TargetValueChanged;
        protected void OnTargetValueChanged(EventArgs<bool> e)
        {
            // Copying the delegate to a local first keeps the null check and the call on the same
            // delegate, even if subscribers change in between.
            var handler = TargetValueChanged;
            if (handler != null) handler(this, e);
        }

        public IElectronBeamAutoBeamMode AutoMetrologyMode
        {
            get { return this.autoMetrologyMode; }
        }

        public bool IsControllable
        {
            get { return turnOn.IsControllable; }
        }

        public event EventHandler<EventArgs<bool>> ControllableChanged;
        protected void OnControllableChanged(EventArgs<bool> e)
        {
            var handler = ControllableChanged;
            if (handler != null) handler(this, e);
        }
    }
}
