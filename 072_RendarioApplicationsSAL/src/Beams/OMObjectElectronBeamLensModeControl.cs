/*
 * Wraps the instrument's electron-beam lens mode control item, reached by casting the base class's
 * OMObject to IElectronBeamLensModeControl, and exposes it in SAL's own ElectronBeamLensMode
 * terms. Reads and writes go through two switch-based converters between enELensMode and
 * ElectronBeamLensMode, and both throw SALBeamsException for any value outside their six cases.
 * Allowed modes come from filtering the available states with the instrument's per-state check.
 * Private handlers turn instrument notifications into the public AllowedModesChanged,
 * LensModeChanged and ControllableChanged events, each backed by a private delegate field.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using System.Collections.ObjectModel;


namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectElectronBeamLensModeControl : ObjectModelObject, IControllable
    {
        public OMObjectElectronBeamLensModeControl(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// The cast is made on every access, so an OMObject that does not implement the interface
        /// fails at the first use, not at construction.
        /// </summary>
        private Rendario.XT.Instrument.gen.IElectronBeamLensModeControl ElectronBeamLensModeControl
        { get { return (Rendario.XT.Instrument.gen.IElectronBeamLensModeControl)this.OMObject; } }

        /// <summary>
        /// Converts first, so an unsupported SAL value throws before anything is logged or sent.
        /// The target value is then set with the enCallSync call type.
        /// </summary>
        public void SetLensMode(Rendario.Applications.SAL.ElectronBeamLensMode lensMode)
        {
            var instrumentLensMode = ConvertToInstrumentLensMode(lensMode);

            this.LogObjectModelMethodCall("SetTargetValue", instrumentLensMode.ToString());
            this.ElectronBeamLensModeControl.SetTargetValue(instrumentLensMode, enCallType.enCallSync);
        }

        public Rendario.Applications.SAL.ElectronBeamLensMode GetLensMode()
        {
            var instrumentLensMode = this.ElectronBeamLensModeControl.Value;
            // Logged under the name "Value", so reads appear in the same object-model call log as
            // the SetTargetValue writes.
            this.LogObjectModelMethodCall("Value", instrumentLensMode.ToString());
            return ConvertToLensMode(instrumentLensMode);
        }

        public System.Collections.Generic.IList<Rendario.Applications.SAL.ElectronBeamLensMode> GetAvailableModes()
        {
            var values = new System.Collections.Generic.List<Rendario.Applications.SAL.ElectronBeamLensMode>();

            var instrumentLensModeOMControl = this.ElectronBeamLensModeControl;
            // Every available state must convert, so a single unsupported enELensMode aborts the
            // whole list with SALBeamsException.
            foreach (var availableState in instrumentLensModeOMControl.AvailableStates)
            {
                values.Add(ConvertToLensMode(availableState));
            }

            return new ReadOnlyCollection<Rendario.Applications.SAL.ElectronBeamLensMode>(values);
        }

        public System.Collections.Generic.IList<Rendario.Applications.SAL.ElectronBeamLensMode> GetAllowedModes()
        {
            var instrumentLensModeOMControl = this.ElectronBeamLensModeControl;
            var values = new System.Collections.Generic.List<Rendario.Applications.SAL.ElectronBeamLensMode>();

            // Allowed modes are the available states for which get_IsStateAllowed is true, kept in
            // the instrument's order.
            foreach (var availableState in instrumentLensModeOMControl.AvailableStates)
            {
                if (instrumentLensModeOMControl.get_IsStateAllowed(availableState))
                {
                    values.Add(ConvertToLensMode(availableState));
                }
            }

            return new ReadOnlyCollection<Rendario.Applications.SAL.ElectronBeamLensMode>(values);
        }

        private event System.EventHandler<Rendario.EventArgs<System.Collections.Generic.IList<Rendario.Applications.SAL.ElectronBeamLensMode>>> allowedModesChanged;

        public event System.EventHandler<Rendario.EventArgs<System.Collections.Generic.IList<Rendario.Applications.SAL.ElectronBeamLensMode>>> AllowedModesChanged
        {
            add { allowedModesChanged += value; }
            remove { allowedModesChanged -= value; }
        }


        /// <summary>
        /// Ignores which state changed and rebuilds the full allowed list. The list is copied into
        /// a new List, so subscribers receive a fresh mutable copy instead of the read-only
        /// wrapper.
        /// </summary>
        private void OMObjectElectronBeamLensModeControl_OnStateAllowedChanged(enELensMode state)
        {
            var allowedModesChanged = this.allowedModesChanged;
            if (allowedModesChanged != null)
            {
                allowedModesChanged(this, new Rendario.EventArgs<System.Collections.Generic.IList<Rendario.Applications.SAL.ElectronBeamLensMode>>(new System.Collections.Generic.List<Rendario.Applications.SAL.ElectronBeamLensMode>(GetAllowedModes())));
            }
        }

        private event System.EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.ElectronBeamLensMode>> lensModeChanged;

        public event System.EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.ElectronBeamLensMode>> LensModeChanged
        {
            add { lensModeChanged += value; }
            remove { lensModeChanged -= value; }
        }


        /// <summary>
        /// Converts the new target value before raising the event, so an unsupported value throws
        /// from inside the notification.
        /// </summary>
        private void OMObjectElectronBeamLensModeControl_OnTargetValueChanged(enELensMode state)
        {
            var lensModeChanged = this.lensModeChanged;
            if (lensModeChanged != null)
            {
                lensModeChanged(this, new Rendario.EventArgs<Rendario.Applications.SAL.ElectronBeamLensMode>(ConvertToLensMode(state)));
            }
        }

        /// <summary>
        /// The two converters must stay mirror images. For example, enELensMode_Both gives
        /// UltraHighResolution, which ConvertToInstrumentLensMode sends back to enELensMode_Both.
        /// Adding a mode means adding a case to both switches.
        /// </summary>
        private static Rendario.Applications.SAL.ElectronBeamLensMode ConvertToLensMode(enELensMode instrumentLensMode)
        {
            switch (instrumentLensMode)
            {
                case enELensMode.enELensMode_Immersion:
                    return ElectronBeamLensMode.Immersion;
                case enELensMode.enELensMode_WD:
                    return ElectronBeamLensMode.ShortWorkingDistance;
                case enELensMode.enELensMode_ICD:
                    return ElectronBeamLensMode.ShortDepthOfFocus;
                case enELensMode.enELensMode_Both:
                    return ElectronBeamLensMode.UltraHighResolution;
                case enELensMode.enELensMode_Wien:
                    return ElectronBeamLensMode.ShortDepthOfFocusAndWideField;
                case enELensMode.enELensMode_None:
                    return ElectronBeamLensMode.StandardHighResolution;
            }

            throw new SALBeamsException(string.Format("Unsupported lens mode '{0}'", instrumentLensMode.ToString()));
        }

        private static enELensMode ConvertToInstrumentLensMode(Rendario.Applications.SAL.ElectronBeamLensMode lensMode)
        {
            switch (lensMode)
            {
                case ElectronBeamLensMode.StandardHighResolution:
                    return enELensMode.enELensMode_None;
                case ElectronBeamLensMode.Immersion:
                    return enELensMode.enELensMode_Immersion;
                case ElectronBeamLensMode.ShortDepthOfFocus:
                    return enELensMode.enELensMode_ICD;
                case ElectronBeamLensMode.UltraHighResolution:
                    return enELensMode.enELensMode_Both;
                case ElectronBeamLensMode.ShortWorkingDistance:
                    return enELensMode.enELensMode_WD;
                case ElectronBeamLensMode.ShortDepthOfFocusAndWideField:
                    return enELensMode.enELensMode_Wien;
            }

            throw new SALBeamsException(string.Format("Unsupported lens mode '{0}'", lensMode.ToString()));
        }

        public virtual bool IsControllable
        {
            get
            {
                try
                {
                    // A COMException raised while querying is rewrapped as a SALException that
                    // carries the runtime type name, with the COMException as the inner exception.
                    return this.ElectronBeamLensModeControl.IsControllable;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new SALException(string.Format("Cannot check if: {0}  is controllable.", this.GetType().Name), ex);
                }
            }
        }

        private event System.EventHandler<Rendario.EventArgs<bool>> controllableChanged;

        public event System.EventHandler<Rendario.EventArgs<bool>> ControllableChanged
        {
            add { controllableChanged += value; }
            remove { controllableChanged -= value; }
        }


        /// <summary>
        /// Raises ControllableChanged with the new flag, reading the delegate into a local before
        /// the null check.
        /// </summary>
        private void ObjectModelControlItemFloat_OnControllableChanged(bool controllable)
        {
            var controllableChanged = this.controllableChanged;
            if (controllableChanged != null) controllableChanged(this, new Rendario.EventArgs<bool>(controllable)); ;
        }
    }
}
