/*
 * Exposes the electron beam's UC mode as a boolean on/off control through
 * IElectronBeamBeamModeControl. Reading reports true for every mode except off. Switching on is
 * allowed only when the wrapped electron beam's high voltage and beam current targets are low
 * enough. Otherwise the request is only logged. Switching off is always written. Controllability
 * is read from the same node, and COM failures are wrapped in SALException.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Types;
using xTInstrument;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectUCModeControl : ObjectModelObject, IControllable
    {
        // must use wrapped object as there is no object model object to auto retrieve the electron beam
        IElectronBeam ElectronBeam;

        /// <summary>
        /// The node is cast again on each access, with no cached reference.
        /// </summary>
        private IElectronBeamBeamModeControl ElectronBeamModeControl
        {
            get { return (IElectronBeamBeamModeControl)OMObject; }
        }

        public OMObjectUCModeControl(ISessionInformation sessionInfo, string objectName, ElectronBeam electronBeam)
            : base(sessionInfo, objectName)
        {
            this.ElectronBeam = electronBeam;
        }

        public virtual bool IsControllable
        {
            get
            {
                try
                {
                    // Only COMException is wrapped; other exceptions pass through unchanged.
                    return ElectronBeamModeControl.IsControllable;
                }
                catch (COMException ex)
                {
                    throw new SALException($"Cannot check if: {GetType().Name}  is controllable.", ex);
                }
            }
        }

        public event EventHandler<EventArgs<bool>> ControllableChanged;
        
        /// <summary>
        /// The delegate is copied to a local first, so a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        private void ObjectModelControlItemFloat_OnControllableChanged(bool controllable)
        {
            var controllableChanged = ControllableChanged;
            if (controllableChanged != null)
            {
                controllableChanged(this, new EventArgs<bool>(controllable));
            }
        }

        public bool TargetValue
        {
            get
            {
                // Any mode other than off, not only UC on, reads as true.
                if (ElectronBeamModeControl.Value == enEBeamMode.enEBeamModeOff)
                {
                    return false;
                }
                return true;
            }
            // The on-request is applied only if HV target <= 5 kV and beam current target <= 25
            // pA; both limits are inclusive. Example: 3 kV and 10 pA switches UC on. With 10 kV
            // the mode is left unchanged and only a log entry is written, with no exception, so
            // callers cannot tell from the setter alone.
            set
            {
                // Switch UC Mode ON
                if (value)
                {
                    // but firste test Beam parameter conditions
                    if ((double)this.ElectronBeam.HighVoltage.TargetValue <= (double)new Rendario.Common.Quantities.Voltage(5, SIPrefix.Kilo)
                        && (double)this.ElectronBeam.BeamCurrent.TargetValue <= (double)new Rendario.Common.Quantities.Current(25, SIPrefix.Pico))
                    {
                        ElectronBeamModeControl.Value = enEBeamMode.enEBeamModeUCOn;
                    }
                    else
                    {
                        SalLogger.Log("Unable to turn on electron beam's UC Mode because the voltage and current did not meet the minimum requirements.");
                        
                    }
                }
                // Switch UC Mode OFF
                else
                {
                    // Switching off has no preconditions.
                    ElectronBeamModeControl.Value = enEBeamMode.enEBeamModeOff;
                }
            }
        }
    }
}
