namespace Rendario.Applications.SAL.Beams
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Rendario.Applications.SAL.Infrastructure;

    using xTInstrument;

    /// <summary>
    ///   Represents a RENDARIO ObjectMdel Lens Mode control type.
    /// </summary>
    internal class OMObjectElectronBeamLensModeControl : ObjectModelObject, IControllable
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OMObjectElectronBeamLensModeControl"/> class. 
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">The object name.</param>
        public OMObjectElectronBeamLensModeControl(ISessionInformation sessionInfo, string objectName) : 
                base(sessionInfo, objectName)
        {
        }
        #endregion Constructors and Destructors

        #region Properties

        /// <summary>
        /// Gets the electron beam lens mode control.
        /// </summary>
        /// <value>The electron beam lens mode control.</value>
        private IElectronBeamLensModeControl ElectronBeamLensModeControl
        {
            get
            {
                // The cast throws when the underlying object model object does not implement the
                // lens mode interface.
                return (IElectronBeamLensModeControl)this.OMObject;
            }
        }

        #endregion Properties
        #region Methods

        /// <summary>
        /// Sets the lens mode of the electron beam.
        /// </summary>
        /// <param name="lensMode">
        /// The lens mode to set.
        /// </param>
        public void SetLensMode(ElectronBeamLensMode lensMode)
        {
            // The conversion happens before the log call, so an unsupported mode throws and
            // nothing is logged or sent.
            var instrumentLensMode = ConvertToInstrumentLensMode(lensMode);
            // The call is logged with the instrument value, not the SAL value, and before it is
            // sent, so a failed call still shows in the log.
            this.LogObjectModelMethodCall("SetTargetValue", instrumentLensMode.ToString());
            // The call type marks this as an internal object model call.
            this.ElectronBeamLensModeControl.SetTargetValue(instrumentLensMode, global::Common.enCallType.CT_OM_INTERNAL);
        }

        /// <summary>
        /// Gets the lens mode of the electron beam.
        /// </summary>
        /// <returns>The current beam's lens mode.</returns>
        public ElectronBeamLensMode GetLensMode()
        {
            // The value is read once and used both for the log and for the conversion, so the two
            // always agree.
            var instrumentLensMode = this.ElectronBeamLensModeControl.Value;
            this.LogObjectModelMethodCall("Value", instrumentLensMode.ToString());
            return ConvertToLensMode(instrumentLensMode);
        }

        /// <summary>
        /// Gets the available electron beam lens modes.
        /// </summary>
        /// <returns>A list of available lens modes.</returns>
        public IList<ElectronBeamLensMode> GetAvailableModes()
        {
            IList<ElectronBeamLensMode> modes = new List<ElectronBeamLensMode>();
            // Each available state is converted; a state outside the six mapped below throws and
            // the whole list fails.
            foreach (enELensMode instrumentLensMode in this.ElectronBeamLensModeControl.AvailableStates)
            {
                modes.Add(ConvertToLensMode(instrumentLensMode));
            }

            // The list is wrapped read-only, so callers cannot change it.
            return new ReadOnlyCollection<ElectronBeamLensMode>(modes);
        }

        /// <summary>
        /// Gets the allowed electron beam lens modes.
        /// </summary>
        /// <returns>A list of allowed lens modes.</returns>
        public IList<ElectronBeamLensMode> GetAllowedModes()
        {
            // The control is fetched once into a local so the cast is done once for the whole
            // loop.
            IElectronBeamLensModeControl lensModeControl = this.ElectronBeamLensModeControl;
            IList<ElectronBeamLensMode> modes = new List<ElectronBeamLensMode>();
            foreach (enELensMode instrumentLensMode in lensModeControl.AvailableStates)
            {
                // Only states that are both available and allowed are returned, in the order the
                // instrument lists them.
                if (lensModeControl.IsStateAllowed[instrumentLensMode])
                {
                    modes.Add(ConvertToLensMode(instrumentLensMode));
                }
            }

            return new ReadOnlyCollection<ElectronBeamLensMode>(modes);
        }

        /// <summary>
        /// Occurs when the list of allowed lens modes changes.
        /// </summary>
        private event EventHandler<EventArgs<IList<ElectronBeamLensMode>>> allowedModesChanged;

        /// <summary>
        /// OMs the object electron beam lens mode control_ on state allowed changed.
        /// </summary>
        /// <param name="state">The state.</param>
        private void OMObjectElectronBeamLensModeControl_OnStateAllowedChanged(enELensMode state)
        {
            EventHandler<EventArgs<IList<ElectronBeamLensMode>>> handler = this.allowedModesChanged;
            if (handler != null)
            {
                // The argument is the state that changed, but it is not used; the full allowed
                // list is read again and copied into a plain list.
                handler(this, new EventArgs<IList<ElectronBeamLensMode>>(new List<ElectronBeamLensMode>(this.GetAllowedModes())));
            }
        }

        /// <summary>
        /// Occurs when the target Lens Mode value changes.
        /// </summary>
        private event EventHandler<EventArgs<ElectronBeamLensMode>> lensModeChanged;

        /// <summary>
        /// OMs the object electron beam lens mode control_ on target value changed.
        /// </summary>
        /// <param name="state">The state.</param>
        private void OMObjectElectronBeamLensModeControl_OnTargetValueChanged(enELensMode state)
        {
            EventHandler<EventArgs<ElectronBeamLensMode>> handler = this.lensModeChanged;
            if (handler != null)
            {
                // The new target is converted before the event is raised, so an unsupported mode
                // throws here and no handler runs.
                handler(this, new EventArgs<ElectronBeamLensMode>(ConvertToLensMode(state)));
            }
        }

        /// <summary>
        /// Convert the object model value to a SAL value.
        /// </summary>
        /// <param name="instrumentLensMode">
        /// The object model value.
        /// </param>
        /// <returns>
        /// A SAL value.
        /// </returns>
        private static ElectronBeamLensMode ConvertToLensMode(enELensMode instrumentLensMode)
        {
            ElectronBeamLensMode beamLensMode;
            // This switch and the reverse switch below must stay one-to-one; a mode added to one
            // and not the other breaks the round trip.
            switch (instrumentLensMode)
            {
                case enELensMode.LM_HIGH_MAG:
                    {
                        beamLensMode = ElectronBeamLensMode.Mode1;
                        break;
                    }

                case enELensMode.LM_HIGH_RES:
                    {
                        beamLensMode = ElectronBeamLensMode.HighResolution;
                        break;
                    }

                case enELensMode.LM_LOW_MAG:
                    {
                        beamLensMode = ElectronBeamLensMode.Mode3;
                        break;
                    }

                case enELensMode.LM_NARROW_FIELD_OPTIMIZED:
                    {
                        beamLensMode = ElectronBeamLensMode.LensMode;
                        break;
                    }

                case enELensMode.LM_NARROW_FIELD_SYMMETRIC:
                    {
                        beamLensMode = ElectronBeamLensMode.Mode2;
                        break;
                    }

                case enELensMode.LM_WIDE_FIELD_SYMMETRIC:
                    {
                        beamLensMode = ElectronBeamLensMode.Wide1;
                        break;
                    }

                // Any instrument mode not listed here throws instead of being mapped to a default.
                default:
                    throw new SALBeamsException(string.Format("Unsupported lens mode '{0}'", instrumentLensMode.ToString()));
            }

            return beamLensMode;
        }

        /// <summary>
        /// Convert the SAL value to an object model value.
        /// </summary>
        /// <param name="lensMode">
        /// The SAL lens mode.
        /// </param>
        /// <returns>
        /// An instrument lens mode.
        /// </returns>
        private static enELensMode ConvertToInstrumentLensMode(ElectronBeamLensMode lensMode)
        {
            enELensMode instrumentLensMode;
            // This is the exact reverse of ConvertToLensMode; for example HighResolution goes to
            // LM_HIGH_RES and back again.
            switch (lensMode)
            {
                case ElectronBeamLensMode.HighResolution:
                    {
                        instrumentLensMode = enELensMode.LM_HIGH_RES;
                        break;
                    }

                case ElectronBeamLensMode.Mode1:
                    {
                        instrumentLensMode = enELensMode.LM_HIGH_MAG;
                        break;
                    }

                case ElectronBeamLensMode.Mode2:
                    {
                        instrumentLensMode = enELensMode.LM_NARROW_FIELD_SYMMETRIC;
                        break;
                    }

                case ElectronBeamLensMode.Wide1:
                    {
                        instrumentLensMode = enELensMode.LM_WIDE_FIELD_SYMMETRIC;
                        break;
                    }

                case ElectronBeamLensMode.Mode3:
                    {
                        instrumentLensMode = enELensMode.LM_LOW_MAG;
                        break;
                    }

                case ElectronBeamLensMode.LensMode:
                    {
                        instrumentLensMode = enELensMode.LM_NARROW_FIELD_OPTIMIZED;
                        break;
                    }

                // Any SAL mode not listed here throws, so callers get an error before anything
                // reaches the instrument.
                default:
                    throw new SALBeamsException(string.Format("Unsupported lens mode '{0}'", lensMode.ToString()));
            }

            return instrumentLensMode;
        }

        /// <summary>
        /// Gets a value indicating whether the feature is controllable.
        /// </summary>
        /// <value><c>true</c> if the feature is controllable; otherwise, <c>false</c>.</value>
        /// <exception cref="SALException">Unable to check controllable status.</exception>
        public virtual bool IsControllable
        {
            get
            {
                try
                {
                    return this.ElectronBeamLensModeControl.IsControllable;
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
        /// OMs the object electron beam lens mode control_ on controllable changed.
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
        #endregion Methods
    }
}
