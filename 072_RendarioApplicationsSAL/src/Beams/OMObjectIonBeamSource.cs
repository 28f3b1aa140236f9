namespace Rendario.Applications.SAL.Beams
{
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.XT.Instrument.gen;

    /// <summary>
    /// A logical grouping for a set of object model object related to the ion beam source.
    /// </summary>
    internal class OMObjectIonBeamSource
    {
        /// <summary>The heat object model name.</summary>
        private const string HeatObjectModelName = "Heat";

        /// <summary>The state object model name.</summary>
        private const string StateObjectModelName = "State";

        /// <summary>The disruption object model name.</summary>
        private const string DisruptionObjectModelName = "SourceDisruption";

        /// <summary>The object model ion source state.</summary>
        private readonly OMObjectIonSourceState objectModelIonSourceState;

        /// <summary>The heat alert enabled.</summary>
        private readonly ObjectModelParameterBoolean heatAlertEnabled;

        /// <summary>The beam source heat.</summary>
        private readonly OMObjectBeamSourceHeat beamSourceHeat;

        /// <summary>The source disruption.</summary>
        private readonly OMObjectBeamSourceDisruption sourceDisruption;

        /// <summary>Gets the time remaining in seconds before ion source heats up.</summary>
        public double TimeRemainingBeforeHeat
        {
            get
            {
                return this.beamSourceHeat.TimeRemainingBeforeHeat;
            }
        }

        /// <summary>Initializes a new instance of the <see cref="OMObjectIonBeamSource"/> class.</summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="ionSourceObjectName">Name of the object e.g. Ion Source 1.</param>
        public OMObjectIonBeamSource(ISessionInformation sessionInfo, string ionSourceObjectName)
        {
            // Unlike the other children, this identification already includes the Heat segment,
            // giving "<source>.Heat.ShowHeatAlert".
            var heatAlertEnabledIdentification = string.Join(".", ionSourceObjectName, @"Heat.ShowHeatAlert");
            this.heatAlertEnabled = new ObjectModelParameterBoolean(sessionInfo, heatAlertEnabledIdentification);

            var beamSourceHeatIdentification = string.Format("{0}.{1}", ionSourceObjectName, HeatObjectModelName);
            this.beamSourceHeat = new OMObjectBeamSourceHeat(sessionInfo, beamSourceHeatIdentification);

            var ionSourceStateIdentification = string.Format("{0}.{1}", ionSourceObjectName, StateObjectModelName);
            this.objectModelIonSourceState = new OMObjectIonSourceState(sessionInfo, ionSourceStateIdentification);

            var sourceDisruptionIdentification = string.Format("{0}.{1}", ionSourceObjectName, DisruptionObjectModelName);
            this.sourceDisruption = new OMObjectBeamSourceDisruption(sessionInfo, sourceDisruptionIdentification);
        }

        /// <summary>Gets the beam source disruption.</summary>
        public OMObjectBeamSourceDisruption BeamSourceDisruption
        {
            get
            {
                return this.sourceDisruption;
            }
        }

        /// <summary>Gets the heat alert enabled.</summary>
        /// <returns>True if heat alert is enabled otherwise false.</returns>
        public bool GetHeatAlertEnabled()
        {
            return this.heatAlertEnabled.ActualValue;
        }

        /// <summary>Sets the heat alert enabled.</summary>
        /// <param name="enabled">If set to <c>true</c> the heat alert will be enabled.</param>
        public void SetHeatAlertEnabled(bool enabled)
        {
            // Writes through ActualValue rather than a target value; the alert flag is set
            // directly.
            this.heatAlertEnabled.ActualValue = enabled;
        }

        /// <summary>Is Automatic Heating Available.</summary>
        /// <returns>True if automatic heating available.</returns>
        public bool IsAutomaticHeatingAvailable()
        {
            return this.beamSourceHeat.IsAvailable;
        }

        /// <summary>Determines whether source heating is required.</summary>
        /// <returns>True if source heating is required.</returns>
        public bool IsSourceHeatingRequired()
        {
            return this.beamSourceHeat.IsSourceHeatingRequired();
        }

        /// <summary>Heats the ion source.</summary>
        public void HeatIonSource()
        {
            this.beamSourceHeat.HeatIonSource();
        }

        /// <summary>Gets the state of the ion source.</summary>
        /// <returns>The state of the ion source e.g. off, stand-by, heating up, etc.</returns>
        public IonSourceState GetIonSourceState()
        {
            return ConvertToIonSourceState(this.objectModelIonSourceState.GetIonSourceState());
        }

        /// <summary>Converts to ion source state.</summary>
        /// <param name="instrumentIonSourceState">State of the instrument ion source.</param>
        /// <returns>Ion Source State.</returns>
        /// <exception cref="SALBeamsException">when the instrument ion source state is not recognized.</exception>
        private static IonSourceState ConvertToIonSourceState(enFibGunControlState instrumentIonSourceState)
        {
            // Maps each instrument gun state one to one onto IonSourceState. The beam interlock
            // state maps to EtdInterlock.
            IonSourceState result;
            switch (instrumentIonSourceState)
            {
                case enFibGunControlState.enFibGunControlState_Off:
                    result = IonSourceState.Off;
                    break;
                case enFibGunControlState.enFibGunControlState_Stdby:
                    result = IonSourceState.Standby;
                    break;
                case enFibGunControlState.enFibGunControlState_BeamInterlock:
                    result = IonSourceState.EtdInterlock;
                    break;
                case enFibGunControlState.enFibGunControlState_SuppInterlock:
                    result = IonSourceState.SupplyInterlock;
                    break;
                case enFibGunControlState.enFibGunControlState_HVInterlock:
                    result = IonSourceState.HvInterlock;
                    break;
                case enFibGunControlState.enFibGunControlState_Tripped:
                    result = IonSourceState.Tripped;
                    break;
                case enFibGunControlState.enFibGunControlState_TrippedClosed:
                    result = IonSourceState.TrippedClosed;
                    break;
                case enFibGunControlState.enFibGunControlState_TrippedOpen:
                    result = IonSourceState.TrippedOpen;
                    break;
                case enFibGunControlState.enFibGunControlState_Undefined:
                    result = IonSourceState.Undefined;
                    break;
                case enFibGunControlState.enFibGunControlState_Emitting:
                    result = IonSourceState.Emitting;
                    break;
                case enFibGunControlState.enFibGunControlState_On:
                    result = IonSourceState.On;
                    break;
                case enFibGunControlState.enFibGunControlState_HVRamping:
                    result = IonSourceState.HvRamping;
                    break;
                // Any state added to the instrument enum but not mapped here throws instead of
                // being silently reported as Undefined.
                default:
                    throw new SALBeamsException("Unsupported Ion Source State '" + instrumentIonSourceState + "'");
            }

            return result;
        }
    }
}
