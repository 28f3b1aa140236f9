namespace Rendario.Applications.SAL.Beams
{
    using System;
    using System.Collections.Generic;

    using Rendario.Applications.SAL.Infrastructure;

    using xTInstrument;

    /// <summary>
    ///   Represents an interface to Control the Optical Mode.
    /// </summary>
    internal class ElectronBeamModeControlOpticalMode : IBeamModeControl
    {
        /// <summary>
        ///   The control holding the optical mode.
        /// </summary>
        private readonly OMObjectElectronBeamOpticalMode opticalModeControlObject;

        /// <summary>
        ///   Optical Mode Object Name.
        /// </summary>
        private const string OpticalModeObjectName = "SemOpticalMode";

        /// <summary>
        ///   Map optical mode to the beam mode.
        /// </summary>
        private readonly Map<ElectronBeamOpticalMode, BeamMode> opticalModeMap = new Map<ElectronBeamOpticalMode, BeamMode>
                                                                                      {
                                                                                            { ElectronBeamOpticalMode.SpotMode, BeamMode.SpotMode },
                                                                                            { ElectronBeamOpticalMode.ImagingMode, BeamMode.ImagingMode },
                                                                                            { ElectronBeamOpticalMode.SourceImagingMode, BeamMode.SourceImagingMode },
                                                                                      };

        /// <summary>
        ///   Initializes a new instance of the <see cref="ElectronBeamModeControlOpticalMode" /> class. 
        /// </summary>
        /// <param name="sessionInfo">
        ///   The session information.
        /// </param>
        /// <param name="beamObjectModelName">
        ///   The Optical Mode Object Name.
        /// </param>
        public ElectronBeamModeControlOpticalMode(ISessionInformation sessionInfo, string beamObjectModelName)
        {
            // The object model name is the beam name and the fixed child name joined by a dot, so
            // "Instrument.Beams.ElectronBeam" becomes
            // "Instrument.Beams.ElectronBeam.SemOpticalMode".
            var opticalModeControlObjectName = string.Format("{0}.{1}", beamObjectModelName, ElectronBeamModeControlOpticalMode.OpticalModeObjectName);
            this.opticalModeControlObject = new OMObjectElectronBeamOpticalMode(sessionInfo, opticalModeControlObjectName);
            // When the object is unavailable, AvailableModes stays null and no handlers are
            // attached, so none of this class's events ever fire.
            if (this.opticalModeControlObject.IsAvailable)
            {
                // AvailableModes is read once here and not refreshed afterwards, while
                // AllowedModes is asked of the object on every read.
                this.AvailableModes = this.Convert(this.opticalModeControlObject.GetAvailableModes());
                // The handlers are attached only after AvailableModes is set, so a change reported
                // from here on can rely on the list being present.
                this.opticalModeControlObject.ControllableChanged += this.opticalModeControlObject_ControllableChanged;
                this.opticalModeControlObject.OpticalModeChanged += this.opticalModeControlObject_OpticalModeChanged;
                this.opticalModeControlObject.AllowedModesChanged += this.opticalModeControlObject_AllowedStatesChanged;
            }
        }

        /// <summary>
        /// Fires when the AllowedModes changes.
        /// </summary>
        public event EventHandler<AllowedModesChangedEventArgs> AllowedModesChanged;

        /// <summary>
        /// Fires when the CurrentMode changes.
        /// </summary>
        public event EventHandler<CurrentModeChangedEventArgs> CurrentModeChanged;

        #region IBeamModeControl Members

        /// <summary>
        ///   Gets the description of this component, suitable for use in user interface components.
        /// </summary>
        public string DescriptionString
        {
            get
            {
                return "Optical Mode";
            }
        }

        /// <summary>
        ///   Gets a list of modes that the current beam supports.
        /// </summary>
        /// <value>
        ///   The available modes.
        /// </value>
        public IList<BeamModeDescriptor> AvailableModes { get; private set; }

        /// <summary>
        ///   Gets the presently allowed modes that the current beam supports.
        /// </summary>
        /// <value>
        ///   The allowed modes.
        /// </value>
        public IList<BeamModeDescriptor> AllowedModes
        {
            get
            {
                // Each read builds a fresh read-only list from the object's current allowed modes,
                // so a caller's copy does not follow later changes.
                return this.Convert(this.opticalModeControlObject.GetAllowedModes());
            }
        }

        /// <summary>
        ///   Gets or sets the current mode.
        /// </summary>
        /// <value>
        ///   The current mode.
        /// </value>
        public BeamModeDescriptor CurrentMode
        {
            get
            {
            // Every read goes to the object model; there is no cached value.
            return this.Convert(this.opticalModeControlObject.GetOpticalMode());
            }
            set
            {
                // A descriptor whose BeamMode is not one of the three mapped modes fails the
                // reverse map lookup before anything is sent.
                this.opticalModeControlObject.SetOpticalMode(this.Convert(value));
            }
        }

        #endregion

        #region IControllable and IIsAvailable Members

        /// <summary>
        ///   Gets a value indicating whether the feature is available.
        /// </summary>
        public virtual bool IsAvailable
        {
            get
            {
                return this.opticalModeControlObject.IsAvailable;
            }
        }

        /// <summary>
        ///   Gets a value indicating whether the feature is controllable.
        /// </summary>
        public bool IsControllable
        {
            get
            {
                return this.opticalModeControlObject.IsControllable;
            }
        }

        /// <summary>
        ///   Occurs when the controllable status changes.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ControllableChanged;

        #endregion

        /// <summary>
        /// Convert the module state list to a SAL list. 
        /// </summary>
        /// <param name="states">The module states.</param>
        /// <returns>A readonly list of SAL states.</returns>
        private IList<BeamModeDescriptor> Convert(IEnumerable<ElectronBeamOpticalMode> states)
        {
            // The conversion keeps the order and any duplicates of the incoming sequence; a null
            // sequence throws in the foreach.
            List<BeamModeDescriptor> states2 = new List<BeamModeDescriptor>();
            foreach (var state in states)
            {
                states2.Add(this.Convert(state));
            }

            // The copy is wrapped read-only, so callers cannot change it.
            return states2.AsReadOnly();
        }

        /// <summary>
        /// Convert the module state to a SAL state. 
        /// </summary>
        /// <param name="state">The module mode.</param>
        /// <returns>A SAL mode.</returns>
        private BeamModeDescriptor Convert(ElectronBeamOpticalMode state)
        {
            // Only SpotMode, ImagingMode and SourceImagingMode are in the map; any other mode
            // fails this lookup.
            return BeamModeDescriptor.FromBeamMode(this.opticalModeMap.Forward[state]);
        }

        /// <summary>
        /// Convert the SAL state to a module state. 
        /// </summary>
        /// <param name="descriptor">The SAL descriptor.</param>
        /// <returns>A module mode.</returns>
        private ElectronBeamOpticalMode Convert(BeamModeDescriptor descriptor)
        {
            // This is the reverse of the conversion above, looking up the same three pairs.
            return this.opticalModeMap.Reverse[descriptor.BeamMode];
        }

        /// <summary>
        ///   Handle the AllowedModes changed event.
        /// </summary>
        /// <param name="sender">
        ///   The sender.
        /// </param>
        /// <param name="e">
        ///   The <see cref="Rendario.EventArgs{T}" /> instance containing the event data.
        /// </param>
        private void opticalModeControlObject_AllowedStatesChanged(object sender, EventArgs<IList<ElectronBeamOpticalMode>> e)
        {
            // The handler is copied to a local first so that a subscriber leaving between the null
            // check and the call cannot cause a null call.
            EventHandler<AllowedModesChangedEventArgs> handler = this.AllowedModesChanged;
            if (handler != null)
            {
                // The list in the event is converted from the event data, not read again from the
                // object, so it matches the moment the change was raised.
                handler(this, new AllowedModesChangedEventArgs { AllowedModes = this.Convert(e.Data) });
            }
        }

        /// <summary>
        ///   Handle the CurrentMode changed event.
        /// </summary>
        /// <param name="sender">
        ///   The sender.
        /// </param>
        /// <param name="e">
        ///   The <see cref="Rendario.EventArgs{T}" /> instance containing the event data.
        /// </param>
        private void opticalModeControlObject_OpticalModeChanged(object sender, EventArgs<ElectronBeamOpticalMode> e)
        {
            EventHandler<CurrentModeChangedEventArgs> handler = this.CurrentModeChanged;
            if (handler != null)
            {
                handler(this, new CurrentModeChangedEventArgs { CurrentMode = this.Convert(e.Data) });
            }
        }

        /// <summary>
        ///   Handle the IControllable changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void opticalModeControlObject_ControllableChanged(object sender, EventArgs<bool> e)
        {
            // The event data is passed on unchanged; only the sender is replaced with this object.
            EventHandler<EventArgs<bool>> handler = this.ControllableChanged;
            if (handler != null)
            {
                // Subscribers see this wrapper as the sender, never the underlying object model
                // object.
                handler(this, e);
            }
        }
    }
}
