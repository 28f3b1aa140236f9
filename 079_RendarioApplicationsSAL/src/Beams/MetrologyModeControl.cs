/*
 * Controls metrology mode through two child objects under one parent name: a boolean control item
 * at "TurnOn" and an auto mode object at "AutoMetrologyMode". Availability, value and
 * controllability are all read straight through to the TurnOn item. Writes are refused when the
 * item is not controllable. The item's value-changed and controllability-changed events are
 * re-raised as this object's events with this object as sender, but only when the item was
 * available at construction.
 */
using System;

using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SalXt;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class MetrologyModeControl : IMetrologyModeControl
    {
        const string autoMetrologyModeControlObjectModelName = "AutoMetrologyMode";
        const string turnOnName = "TurnOn";


        private readonly IElectronBeamAutoBeamMode autoMetrologyMode;

        private ObjectModelControlItemBoolean turnOn;

        public MetrologyModeControl(ISessionInformation sessionInfo, string objectModelObjectName)
        {
            // For a parent name "Beam.Mode", the item name becomes "Beam.Mode.TurnOn".
            var turnOnObjectName = string.Format("{0}.{1}", objectModelObjectName, turnOnName);  // object model object name
            turnOn = new ObjectModelControlItemBoolean(sessionInfo, turnOnObjectName);
            // The item's events can only be subscribed when it exists on this system.
            if (turnOn.IsAvailable)
            {
                // The lambdas drop the item's sender, so subscribers see this object as the
                // sender. When the item is not available, neither event is ever raised.
                turnOn.TargetValueChanged += (sender, e) => OnTargetValueChanged(e);
                turnOn.ControllableChanged += (sender, e) => OnControllableChanged(e);
            }

            var autoMetrologyModeObject = string.Format("{0}.{1}", objectModelObjectName, autoMetrologyModeControlObjectModelName);
            autoMetrologyMode = SalLogger.Create<ElectronBeamAutoBeamMode, IElectronBeamAutoBeamMode>(new object[] { sessionInfo, autoMetrologyModeObject });
        }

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
                // The check comes before the write, so a false IsControllable throws and leaves
                // the item's target as it was.
                if (turnOn.IsControllable == false)
                {
                    throw new NotSupportedException("Metrology Mode is not controllable on this system. Cannot directly change value.");
                }

                turnOn.TargetValue = value;
            }
        }

        public event EventHandler<Rendario.EventArgs<bool>> TargetValueChanged;
        protected void OnTargetValueChanged(Rendario.EventArgs<bool> e)
        {
            // The delegate is copied to a local so that a handler removed between the null check
            // and the call cannot cause a null invocation.
            var handler = TargetValueChanged;
            if (handler != null)
                handler(this, e);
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

        public event EventHandler<Rendario.EventArgs<bool>> ControllableChanged;
        protected void OnControllableChanged(Rendario.EventArgs<bool> e)
        {
            var handler = ControllableChanged;
            if (handler != null)
                handler(this, e);  
        }
    }
}
