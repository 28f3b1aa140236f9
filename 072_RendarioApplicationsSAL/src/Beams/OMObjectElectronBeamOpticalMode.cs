/*
 * Wraps the instrument's SEM optical mode control item, a ControlItemSemOpticalMode obtained by
 * casting the base OMObject, and presents it as SAL's ElectronBeamOpticalMode. Unlike the lens
 * mode wrapper, translation uses one bidirectional opticalModeMap instead of switch statements.
 * Reverse serves writes, and Forward serves reads, lists and events. Allowed modes are the
 * available states filtered by the instrument's per-state check. Private handlers feed the public
 * AllowedModesChanged, OpticalModeChanged and ControllableChanged events through private delegate
 * fields.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using System.Collections.ObjectModel;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectElectronBeamOpticalMode : ObjectModelObject, IControllable
    {
        /// <summary>
        /// Only three instrument modes are mapped, and Analytical is presented as STEM. Any other
        /// enSemOpticalMode reaching a Forward lookup, or any other SAL value reaching Reverse,
        /// fails the lookup.
        /// </summary>
        private readonly Map<Rendario.XT.Instrument.gen.enSemOpticalMode, ElectronBeamOpticalMode> opticalModeMap = new Map<Rendario.XT.Instrument.gen.enSemOpticalMode, ElectronBeamOpticalMode>
        {
            { Rendario.XT.Instrument.gen.enSemOpticalMode.enMode_Imaging, ElectronBeamOpticalMode.Imaging },
            { Rendario.XT.Instrument.gen.enSemOpticalMode.enMode_SubEv, ElectronBeamOpticalMode.SubEv },
            { Rendario.XT.Instrument.gen.enSemOpticalMode.enMode_Analytical, ElectronBeamOpticalMode.STEM }
        };

        public OMObjectElectronBeamOpticalMode(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        private Rendario.XT.Instrument.gen.ControlItemSemOpticalMode ControlItemSemOpticalMode
        { get { return (Rendario.XT.Instrument.gen.ControlItemSemOpticalMode)this.OMObject; } }

        /// <summary>
        /// The parameter holds an optical mode. The map lookup comes first, so an unmapped value
        /// fails before anything is logged or sent to the instrument; the instrument is then set
        /// with enCallSync.
        /// </summary>
        public void SetOpticalMode(Rendario.Applications.SAL.ElectronBeamOpticalMode lensMode)
        {
            var instrumentOpticalMode = this.opticalModeMap.Reverse[lensMode];

            this.LogObjectModelMethodCall("SetTargetValue", instrumentOpticalMode.ToString());
            this.ControlItemSemOpticalMode.SetTargetValue(instrumentOpticalMode, enCallType.enCallSync);
        }

        public Rendario.Applications.SAL.ElectronBeamOpticalMode GetOpticalMode()
        {
            var instrumentOpticalMode = this.ControlItemSemOpticalMode.Value;
            this.LogObjectModelMethodCall("Value", instrumentOpticalMode.ToString());
            // Forward lookup; an instrument mode outside the three mapped ones fails here.
            return this.opticalModeMap.Forward[instrumentOpticalMode];
        }

        public System.Collections.Generic.IList<Rendario.Applications.SAL.ElectronBeamOpticalMode> GetAvailableModes()
        {
            var values = new System.Collections.Generic.List<Rendario.Applications.SAL.ElectronBeamOpticalMode>();

            var instrumentLensModeOMControl = this.ControlItemSemOpticalMode;
            // A single unmapped available state makes the whole call fail. The
            // ElectronBeamModeControlOpticalMode constructor calls this whenever the item is
            // available, so such a failure also stops that construction.
            foreach (var availableState in instrumentLensModeOMControl.AvailableStates)
            {
                values.Add(this.opticalModeMap.Forward[availableState]);
            }

            return new ReadOnlyCollection<Rendario.Applications.SAL.ElectronBeamOpticalMode>(values);
        }

        public System.Collections.Generic.IList<Rendario.Applications.SAL.ElectronBeamOpticalMode> GetAllowedModes()
        {
            var instrumentLensModeOMControl = this.ControlItemSemOpticalMode;
            var values = new System.Collections.Generic.List<Rendario.Applications.SAL.ElectronBeamOpticalMode>();

            // Keeps only the available states that get_IsStateAllowed accepts, in the instrument's
            // order.
            foreach (var availableState in instrumentLensModeOMControl.AvailableStates)
            {
                if (instrumentLensModeOMControl.get_IsStateAllowed(availableState))
                {
                    values.Add(this.opticalModeMap.Forward[availableState]);
                }
            }

            return new ReadOnlyCollection<Rendario.Applications.SAL.ElectronBeamOpticalMode>(values);
        }

        private event System.EventHandler<Rendario.EventArgs<System.Collections.Generic.IList<Rendario.Applications.SAL.ElectronBeamOpticalMode>>> allowedModesChanged;

        public event System.EventHandler<Rendario.EventArgs<System.Collections.Generic.IList<Rendario.Applications.SAL.ElectronBeamOpticalMode>>> AllowedModesChanged
        {
            add { allowedModesChanged += value; }
            remove { allowedModesChanged -= value; }
        }


        /// <summary>
        /// The changed state is not used; the complete allowed list is recomputed and passed on as
        /// a new List copy.
        /// </summary>
        private void OMObjectElectronBeamOpticalModeControl_OnStateAllowedChanged(Rendario.XT.Instrument.gen.enSemOpticalMode state)
        {
            var allowedModesChanged = this.allowedModesChanged;
            if (allowedModesChanged != null)
            {
                allowedModesChanged(this, new Rendario.EventArgs<System.Collections.Generic.IList<Rendario.Applications.SAL.ElectronBeamOpticalMode>>(new System.Collections.Generic.List<Rendario.Applications.SAL.ElectronBeamOpticalMode>(GetAllowedModes())));
            }
        }

        private event System.EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.ElectronBeamOpticalMode>> opticalModeChanged;

        public event System.EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.ElectronBeamOpticalMode>> OpticalModeChanged
        {
            add { opticalModeChanged += value; }
            remove { opticalModeChanged -= value; }
        }


        /// <summary>
        /// Maps the new target value and raises OpticalModeChanged.
        /// ElectronBeamModeControlOpticalMode then re-maps that value to a BeamModeDescriptor.
        /// </summary>
        private void OMObjectElectronBeamOpticalModeControl_OnTargetValueChanged(Rendario.XT.Instrument.gen.enSemOpticalMode state)
        {
            var lensModeChanged = this.opticalModeChanged;
            if (lensModeChanged != null)
            {
                lensModeChanged(this, new Rendario.EventArgs<Rendario.Applications.SAL.ElectronBeamOpticalMode>(this.opticalModeMap.Forward[state]));
            }
        }

        public virtual bool IsControllable
        {
            get
            {
                try
                {
                    // A COMException from the instrument is rewrapped as a SALException carrying
                    // the type name.
                    return this.ControlItemSemOpticalMode.IsControllable;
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
        /// Raises ControllableChanged with the received flag; the local copy keeps a concurrent
        /// unsubscribe from nulling the delegate between the check and the call.
        /// </summary>
        private void ObjectModelControlItemFloat_OnControllableChanged(bool controllable)
        {
            var controllableChanged = this.controllableChanged;
            if (controllableChanged != null) controllableChanged(this, new Rendario.EventArgs<bool>(controllable)); ;
        }
    }
}
