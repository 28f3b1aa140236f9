namespace Rendario.Applications.SAL.Beams
{
    using System;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Quantities;
    using Rendario.XT.Instrument.gen;

    /// <summary>
    /// This is the proxy object class for the corresponding object model object.
    /// </summary>
    /// <remarks>
    ///  It is strongly recommended that the shared Object Model Object wrapper classes are used to access the System's
    ///  object model. If this is not possible because there is not yet a corresponding shared wrapper class, then the source
    ///  control must locked down while access to the object model is added to these classes.
    ///  Any additional object model access for this object must be added here.
    ///  If these is not a corresponding object model object made available in Instrument.gen then the system generator tool must be updated.
    /// </remarks>
    internal class OMObjectUCModeControl : ObjectModelObject, IControllable
    {
        /// <summary>
        /// Casts the generic object model object held in the base class to a specific object for the wrapper to use.
        /// </summary>
        private IElectronBeamBeamModeControl ElectronBeamModeControl
        {
            get
            {

                return (IElectronBeamBeamModeControl)this.OMObject;
            }
        }

        private IElectronBeam ElectronBeam;

        public OMObjectUCModeControl(ISessionInformation sessionInfo, string objectName, ElectronBeam electronBeam)
            : base(sessionInfo, objectName)
        {
            this.ElectronBeam = electronBeam;
        }

        public virtual bool IsControllable
        {
            // Controllable applies to beam 'E-Beam'.  
            // i.e. SEM is controllable
            get
            {
                // retrieve the Controllable state from the object model
                try
                {
                    return ElectronBeamModeControl.IsControllable;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new SALException(String.Format("Cannot check if: {0}  is controllable.", this.GetType().Name), ex);
                }
            }
        }

        public event EventHandler<Rendario.EventArgs<bool>> ControllableChanged;

        private void ObjectModelControlItemFloat_OnControllableChanged(bool controllable)
        {
            if (ControllableChanged != null)
            {
                ControllableChanged(this, new EventArgs<bool>(controllable));
            }
        }


        #region Implementation of IBoolean

        public bool TargetValue
        {
            get
            {
                // UC mode maps to false; every other beam mode reads as true, since ESB is the
                // only other supported mode.
                if (ElectronBeamModeControl.Value == enEBeamMode.enEBeamMode_UC)
                    return false;

                return true; // Since only one ESB currently supported, anything other than UC is conside
            }

            set
            {
                // Switching to ESB requires the high voltage target to be at most 5 kV and the
                // current target at most 25 pA. Otherwise nothing changes and only a log entry is
                // written, with no exception.
                if (value == true)
                {
                    if ((double)this.ElectronBeam.HighVoltage.TargetValue <= new Voltage(5, Rendario.Common.Types.SIPrefix.kilo).Value &&
                        this.ElectronBeam.BeamCurrent.TargetValue <= new Current(25, Rendario.Common.Types.SIPrefix.pico))
                    {
                        ElectronBeamModeControl.Value = enEBeamMode.enEBeamMode_ESB;
                    }
                    else
                    {
                        SalLogger.Log("Unable to turn on electron beam's UC Mode because the voltage and current did not meet the minimum requirements.");
                    }
                }
                else
                {
                    // Switching back to UC is unconditional.
                    ElectronBeamModeControl.Value = enEBeamMode.enEBeamMode_UC;
                }
            }
        }

        #endregion
    }
}
