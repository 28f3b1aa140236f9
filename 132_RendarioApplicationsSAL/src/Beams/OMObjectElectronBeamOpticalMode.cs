namespace Rendario.Applications.SAL.Beams
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Rendario.Applications.SAL.Infrastructure;

    using xTInstrument;

    /// <summary>
    ///   Represents A RENDARIO ObjectMdel Optical Mode control type.
    /// </summary>
    internal class OMObjectElectronBeamOpticalMode : ObjectModelObject, IControllable
    {
        /// <summary>
        ///   Map object model optical modes to SAL electron beam optical modes.
        /// </summary>
        private readonly Map<enSemOpticalMode, ElectronBeamOpticalMode> opticalModeMap = new Map<enSemOpticalMode, ElectronBeamOpticalMode>
                                                                                              {
                                                                                                    { enSemOpticalMode.SOM_ELECTRON_SPOT, ElectronBeamOpticalMode.SpotMode },
                                                                                                    { enSemOpticalMode.SOM_ELECTRON_IMAGE, ElectronBeamOpticalMode.ImagingMode },
                                                                                                    { enSemOpticalMode.SOM_BSED_SPOT, ElectronBeamOpticalMode.SourceImagingMode },
                                                                                              };

        /// <summary>
        ///   Initializes a new instance of the <see cref="OMObjectElectronBeamOpticalMode" /> class.
        /// </summary>
        /// <param name="sessionInfo">
        ///   The session info.
        /// </param>
        /// <param name="objectName">
        ///   The object name.
        /// </param>
        public OMObjectElectronBeamOpticalMode(ISessionInformation sessionInfo, string objectName)
                : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        ///   Gets the Control Item Optical Mode controller.
        /// </summary>
        private ControlItemSemOpticalMode ControlItemSemOpticalMode
        {
            get
            {
                // The cast throws when the underlying object model object is not this optical mode
                // control item.
                return (ControlItemSemOpticalMode)this.OMObject;
            }
        }

        /// <summary>
        ///   Sets the optical mode of the electron beam.
        /// </summary>
        /// <param name="lensMode">
        ///   The optical Mode.
        /// </param>
        public void SetOpticalMode(ElectronBeamOpticalMode lensMode)
        {
            // The reverse lookup throws for any optical mode outside the three mapped pairs,
            // before anything is logged or sent.
            var instrumentLensMode = this.opticalModeMap.Reverse[lensMode];
                        // The call is logged with the instrument value before it is sent, so a
                        // failed call is still in the log.
                        this.LogObjectModelMethodCall("SetTargetValue", instrumentLensMode.ToString());
            this.ControlItemSemOpticalMode.SetTargetValue(instrumentLensMode, global::Common.enCallType.CT_OM_INTERNAL);
        }

        /// <summary>
        ///   Gets the optical mode of the electron beam.
        /// </summary>
        /// <returns>
        ///   The current beam's optical mode.
        /// </returns>
        public ElectronBeamOpticalMode GetOpticalMode()
        {
            // The value is read once and used both for the log and for the lookup.
            var instrumentLensMode = this.ControlItemSemOpticalMode.Value;
            this.LogObjectModelMethodCall("Value", instrumentLensMode.ToString());
            // An instrument mode outside the three mapped values fails this lookup and is not
            // passed on.
            return this.opticalModeMap.Forward[instrumentLensMode];
        }

        /// <summary>
        /// Gets the available electron beam optical modes. 
        /// </summary>
        /// <returns>A list of available optical modes.</returns>
        public IList<ElectronBeamOpticalMode> GetAvailableModes()
        {
            IList<ElectronBeamOpticalMode> modes = new List<ElectronBeamOpticalMode>();
            foreach (enSemOpticalMode instrumentLensMode in this.ControlItemSemOpticalMode.AvailableStates)
            {
                // Every available state must be in the map; one unmapped state makes the whole
                // call fail rather than skipping it.
                modes.Add(this.opticalModeMap.Forward[instrumentLensMode]);
            }

            return new ReadOnlyCollection<ElectronBeamOpticalMode>(modes);
        }

        /// <summary>
        /// Gets the allowed electron beam optical modes.
        /// </summary>
        /// <returns>List of allowed optical modes.</returns>
        public IList<ElectronBeamOpticalMode> GetAllowedModes()
        {
            // The control item is fetched once so the cast is done once for the whole loop.
            ControlItemSemOpticalMode controlItemLensMode = this.ControlItemSemOpticalMode;
            IList<ElectronBeamOpticalMode> modes = new List<ElectronBeamOpticalMode>();
            foreach (enSemOpticalMode instrumentLensMode in controlItemLensMode.AvailableStates)
            {
                // Only states that are both available and allowed are returned, in the
                // instrument's order.
                if (controlItemLensMode.IsStateAllowed[instrumentLensMode])
                {
                    modes.Add(this.opticalModeMap.Forward[instrumentLensMode]);
                }
            }

            return new ReadOnlyCollection<ElectronBeamOpticalMode>(modes);
        }

        /// <summary>
        /// Occurs when the list of allowed optical modes changes.
        /// </summary>
        private event EventHandler<EventArgs<IList<ElectronBeamOpticalMode>>> allowedModesChanged;

        /// <summary>
        /// Control Item On State Allowed Changed.
        /// </summary>
        /// <param name="state">The state.</param>
        private void OMObjectElectronBeamOpticalModeControl_OnStateAllowedChanged(enSemOpticalMode state)
        {
            EventHandler<EventArgs<IList<ElectronBeamOpticalMode>>> handler = this.allowedModesChanged;
            if (handler != null)
            {
                // The changed state passed in is not used; the whole allowed list is read again
                // and copied into a plain list.
                handler(this, new EventArgs<IList<ElectronBeamOpticalMode>>(new List<ElectronBeamOpticalMode>(this.GetAllowedModes())));
            }
        }

        /// <summary>
        /// Occurs when the target optical mode value changes.
        /// </summary>
        private event EventHandler<EventArgs<ElectronBeamOpticalMode>> opticalModeChanged;

        /// <summary>
        ///   Control Item On Target Value Changed.
        /// </summary>
        /// <param name="state">The state.</param>
        private void OMObjectElectronBeamOpticalModeControl_OnTargetValueChanged(enSemOpticalMode state)
        {
            EventHandler<EventArgs<ElectronBeamOpticalMode>> handler = this.opticalModeChanged;
            if (handler != null)
            {
                // An unmapped new target fails the lookup here, and no handler runs.
                handler(this, new EventArgs<ElectronBeamOpticalMode>(this.opticalModeMap.Forward[state]));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object is controllable. 
        /// </summary>
        /// <value><c>true</c> if the feature is controllable; otherwise, <c>false</c>.</value>
        /// <exception cref="SALException">If the object cannot be controlled.</exception>
        public virtual bool IsControllable
        {
            get
            {
                try
                {
                    return this.ControlItemSemOpticalMode.IsControllable;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // A COM failure is wrapped in a SALException named after the runtime type,
                    // with the original exception kept as the inner one.
                    throw new SALException(string.Format("Cannot check if: {0}  is controllable.", this.GetType().Name), ex);
                }
            }
        }

        /// <summary>
        /// Occurs when the control item's controllable status changes.
        /// </summary>
        private event EventHandler<EventArgs<bool>> controllableChanged;

        /// <summary>
        /// OMs the object electron beam optical mode control_ on controllable changed.
        /// </summary>
        /// <param name="controllable">if set to <c>true</c> [controllable].</param>
        private void ObjectModelControlItemFloat_OnControllableChanged(bool controllable)
        {
            EventHandler<EventArgs<bool>> handler = this.controllableChanged;
            if (handler != null)
            {
                // The flag is wrapped in an event argument; this object is the sender.
                handler(this, new EventArgs<bool>(controllable));
            }
        }
    }
}
