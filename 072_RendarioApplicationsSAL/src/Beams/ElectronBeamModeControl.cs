/*
 * Provides beam-mode controls for an electron beam, plus a factory that picks one. The lens-mode
 * variant adapts the object model's lens-mode control to the generic beam-mode interface. It
 * translates lens modes to beam modes through a two-way map and re-raises the object model's
 * change events with converted data. The None variant reports unavailable and uncontrollable and
 * throws NotSupportedException on any mode access. The factory tries use-case, optical-mode and
 * lens-mode controls in that order and returns the first available one, falling back to None.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    class ElectronBeamModeControlLensMode : IBeamModeControl
    {
        private readonly OMObjectElectronBeamLensModeControl lensModeControlObject;

        private const string LensModeObjectName = "LensMode";
        /// <summary>
        /// Forward maps a lens mode to its beam mode for reads and events; Reverse maps back for
        /// writes. PositiveImageCorrectionMode is the one entry whose beam-mode name differs, since
        /// it maps to HighResolutionMode. Lens modes outside these six have no entry.
        /// </summary>
        private readonly Map<ElectronBeamLensMode, BeamMode> lensModeMap = new Map<ElectronBeamLensMode, BeamMode>
            {
                { ElectronBeamLensMode.ImagingMode, BeamMode.ImagingMode }, 
                { ElectronBeamLensMode.LowMagImagingMode, BeamMode.LowMagImagingMode },
                { ElectronBeamLensMode.MicroProbeMode, BeamMode.MicroProbeMode },
                { ElectronBeamLensMode.NanoProbeMode, BeamMode.NanoProbeMode },
                { ElectronBeamLensMode.SpectroscopyMode, BeamMode.SpectroscopyMode },
                { ElectronBeamLensMode.PositiveImageCorrectionMode, BeamMode.HighResolutionMode }
            };

        public ElectronBeamModeControlLensMode(ISessionInformation sessionInfo, String beamObjectModelName)
        {
            var objectModelName = string.Format("{0}.{1}", beamObjectModelName, LensModeObjectName);
            lensModeControlObject = new OMObjectElectronBeamLensModeControl(sessionInfo, objectModelName);
            // Only when the control is available are the available modes captured and the three
            // object-model events wired. Otherwise AvailableModes stays null and no events are
            // forwarded.
            if (lensModeControlObject.IsAvailable)
            {
                AvailableModes = Convert(lensModeControlObject.GetAvailableModes());
                lensModeControlObject.ControllableChanged += lensModeControlObject_ControllableChanged;
                lensModeControlObject.LensModeChanged += lensModeControlObject_LensModeChanged;
                lensModeControlObject.AllowedModesChanged += lensModeControlObject_AllowedStatesChanged;
            }
        }

        #region event handler for object model events

        /// <summary>
        /// Re-raises allowed-mode changes with the lens modes converted to beam-mode descriptors.
        /// The handler is copied to a local first so an unsubscribe between the null check and the
        /// call cannot leave it null.
        /// </summary>
        private void lensModeControlObject_AllowedStatesChanged(object sender, EventArgs<IList<ElectronBeamLensMode>> e)
        {
            var eventHandler = AllowedModesChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new AllowedModesChangedEventArgs { AllowedModes = Convert(e.Data) });
            }
        }

        /// <summary>
        /// Converts the single new lens mode through the forward map before re-raising it as the
        /// current beam mode.
        /// </summary>
        private void lensModeControlObject_LensModeChanged(object sender, EventArgs<ElectronBeamLensMode> e)
        {
            var eventHandler = CurrentModeChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new CurrentModeChangedEventArgs { CurrentMode = Convert(e.Data) });
            }
        }

        /// <summary>
        /// Forwards the object model's event arguments unchanged, with this control as the sender.
        /// </summary>
        void lensModeControlObject_ControllableChanged(object sender, EventArgs<bool> e)
        {
            var changedEvent = ControllableChanged;
            if (changedEvent != null)
                changedEvent(this, e);
        }

        #endregion

        #region IBeamModeControl Members

        public string DescriptionString
        {
            get { return "Lens Mode"; }
        }

        /// <summary>
        /// A snapshot taken in the constructor; unlike AllowedModes, it is not re-read from the
        /// object model.
        /// </summary>
        public IList<BeamModeDescriptor> AvailableModes { get; private set; }

        /// <summary>
        /// Re-read from the object model and converted on every access.
        /// </summary>
        public IList<BeamModeDescriptor> AllowedModes
        {
            get { return Convert(lensModeControlObject.GetAllowedModes()); }
        }

        public BeamModeDescriptor CurrentMode
        {
            get { return Convert(lensModeControlObject.GetLensMode()); }
            // The descriptor's beam mode goes through the reverse side of the map before being
            // written as a lens mode.
            set { lensModeControlObject.SetLensMode(Convert(value)); }
        }

        public event EventHandler<Rendario.Applications.SAL.AllowedModesChangedEventArgs> AllowedModesChanged;
        public event EventHandler<Rendario.Applications.SAL.CurrentModeChangedEventArgs> CurrentModeChanged;

        #endregion

        #region IIsAvailable Members

        public virtual bool IsAvailable
        {
            get { return lensModeControlObject.IsAvailable; }
        }

        #endregion

        #region IControllable Members

        public bool IsControllable
        {
            get { return lensModeControlObject.IsControllable; }
        }

        public event EventHandler<EventArgs<bool>> ControllableChanged;

        #endregion

        #region Private Members

        /// <summary>
        /// Converts each mode in order and returns a read-only list.
        /// </summary>
        private IList<BeamModeDescriptor> Convert(IEnumerable<ElectronBeamLensMode> states)
        {
            var descriptors = new List<BeamModeDescriptor>();
            foreach (var state in states)
            {
                descriptors.Add(Convert(state));
            }
            return descriptors.AsReadOnly();
        }

        private BeamModeDescriptor Convert(ElectronBeamLensMode state)
        {
            return BeamModeDescriptor.FromBeamMode(lensModeMap.Forward[state]);
        }

        private ElectronBeamLensMode Convert(BeamModeDescriptor descriptor)
        {
            return lensModeMap.Reverse[descriptor.BeamMode];
        }

        #endregion
    }

    /// <summary>
    /// Placeholder control returned when no real mode control is available; every mode query or
    /// write throws NotSupportedException.
    /// </summary>
    class ElectronBeamModeControlNone : IBeamModeControl
    {
        #region IIsAvailable Members

        public bool IsAvailable
        {
            get { return false; }
        }

        #endregion

        #region IControllable Members

        public bool IsControllable
        {
            get { return false; }
        }

        public event EventHandler<EventArgs<bool>> ControllableChanged;

        /// <summary>
        /// Raises ControllableChanged with true; derived classes can call it, since it is protected
        /// and virtual.
        /// </summary>
        protected virtual void OnControllableChanged()
        {
            var changedEvent = ControllableChanged;
            if (changedEvent != null)
                changedEvent(this, new EventArgs<bool>(true));
        }
        #endregion

        public string DescriptionString
        {
            get { return "Not Supported"; }
        }

        public IList<BeamModeDescriptor> AvailableModes
        {
            get { throw new NotSupportedException(); }
        }

        public IList<BeamModeDescriptor> AllowedModes
        {
            get { throw new NotSupportedException(); }
        }

        public BeamModeDescriptor CurrentMode
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public event EventHandler<Rendario.Applications.SAL.AllowedModesChangedEventArgs> AllowedModesChanged;

        public event EventHandler<Rendario.Applications.SAL.CurrentModeChangedEventArgs> CurrentModeChanged;

        /// <summary>
        /// The raised list holds a single default descriptor rather than real modes.
        /// </summary>
        protected virtual void OnAllowedModesChanged()
        {
            var eventHandler = AllowedModesChanged;
            if (eventHandler != null)
            {
                eventHandler(this, 
                    new AllowedModesChangedEventArgs {
                        AllowedModes = new List<BeamModeDescriptor> { default(BeamModeDescriptor) } }
                        );
            }
        }

        protected virtual void OnCurrentModeChanged()
        {
            var eventHandler = CurrentModeChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new CurrentModeChangedEventArgs());
            }
        }
    }

	 /// <summary>
	 /// When more than one control is available, the earliest in this order wins. Each candidate is
	 /// constructed before its availability is checked, so rejected ones are still created.
	 /// </summary>
	 internal class ElectronBeamModeControlFactory
	 {
		 public static IBeamModeControl Create(ISessionInformation sessionInfo, String beamObjectModelName)
		 {
			 var useCases = new ElectronBeamModeControlUseCases(sessionInfo, beamObjectModelName);
			 if (useCases.IsAvailable)
			 {
				 return useCases;
			 }

			 var opticalMode = new ElectronBeamModeControlOpticalMode(sessionInfo, beamObjectModelName);
			 if (opticalMode.IsAvailable)
			 {
				 return opticalMode;
			 }

			 var lensMode = new ElectronBeamModeControlLensMode(sessionInfo, beamObjectModelName);
			 if (lensMode.IsAvailable)
			 {
				 return lensMode;
			 }

			 // Fallback whose IsAvailable is false, so callers check availability instead of
			 // handling null.
			 return new ElectronBeamModeControlNone();
		 }
	 }
}
