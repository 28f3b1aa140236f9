/*
 * Adapts the instrument's ion beam source to the IIonBeamSource interface. The constructor builds
 * one child wrapper for each sub-item, addressing each by appending a child name to the source's
 * object-model name. Heating, state and disruption calls go to an OMObjectIonBeamSource. The calls
 * that need automatic heating first run CheckAutomaticHeatingAvailable. COMExceptions from the
 * object model are rethrown as SALBeamsException, with the original kept as the inner exception.
 * Disruption alerts are forwarded from the source's BeamSourceDisruption child, and this class
 * subscribes to them only while it has handlers of its own.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using System;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Class representing a single Ion BeamSource
    /// </summary>
    internal class IonBeamSource : BeamSource, IIonBeamSource
    {
        /// <summary>
        /// Low-level object-model wrapper for the same source name; heating, ion source state,
        /// time-before-heat and disruption calls all go through it.
        /// </summary>
        private readonly OMObjectIonBeamSource beamSource;
        /// <summary>
        /// Owning beam, which HeatIonSource reads and writes to make sure the beam is requested on
        /// after heating.
        /// </summary>
        private readonly IIonBeam ionBeam;
        private readonly IExpectedLifeTimeLeft expectedLifeTime;
        private readonly ILensC2Voltage lensC2Voltage;
        private readonly ILensC1Voltage lensC1Voltage;
        private readonly IIonBeamSourceAutoStartup autoStartup;
        private readonly IOperatingTimeSinceLastHeat operatingTimeSinceLastHeat;
        /// <summary>
        /// Force-heat action, built from the session alone and not from the source name.
        /// </summary>
        private readonly IonSourceForceHeat ionSourceHeat;
        private readonly IPlasmaGas plasmaGas;

        /// <summary>
        /// Initializes a new instance of the <see cref="IonBeamSource"/> class.
        /// </summary>
        public IonBeamSource(ISessionInformation sessionInfo, string ionBeamSourceObjectModelName, IIonBeam ionBeam)
            : base(sessionInfo, ionBeamSourceObjectModelName)
        {
            this.ionBeam = ionBeam;

            beamSource = new OMObjectIonBeamSource(sessionInfo, ionBeamSourceObjectModelName);

            string ionBeamSourceObjectName;

            // Each child path is the source name, a dot, then the child name, so a source named S
            // gives S.EmissionCurrent; the same local string is reused for every child.
            ionBeamSourceObjectName = string.Join(".", ionBeamSourceObjectModelName, "EmissionCurrent");
            EmissionCurrent = new FibBeamSourceEmissionCurrent(sessionInfo, ionBeamSourceObjectName);

            ionBeamSourceObjectName = string.Join(".", ionBeamSourceObjectModelName, "ExtractorVoltage");
            extractorVoltage = new IonBeamSourceExtractorVoltage(sessionInfo, ionBeamSourceObjectName);

            ionBeamSourceObjectName = string.Join(".", ionBeamSourceObjectModelName, "SuppressorVoltage");
            suppressorVoltage = new IonBeamSourceSuppressorVoltage(sessionInfo, ionBeamSourceObjectName);

            ionBeamSourceObjectName = string.Join(".", ionBeamSourceObjectModelName, "ExpectedLifetimeLeft");
            // These children are created through SalLogger.Create, which receives both the
            // concrete type and the interface it is exposed as; the emission current, extractor
            // and suppressor objects above are constructed directly.
            expectedLifeTime = SalLogger.Create<ExpectedLifeTimeLeft, IExpectedLifeTimeLeft>(sessionInfo, ionBeamSourceObjectName);

            ionBeamSourceObjectName = string.Join(".", ionBeamSourceObjectModelName, "LensC2Voltage");
            lensC2Voltage = SalLogger.Create<LensC2Voltage, ILensC2Voltage>(sessionInfo, ionBeamSourceObjectName);

            ionBeamSourceObjectName = string.Join(".", ionBeamSourceObjectModelName, "LensC1Voltage");
            lensC1Voltage = SalLogger.Create<LensC1Voltage, ILensC1Voltage>(sessionInfo, ionBeamSourceObjectName);

            // Auto-startup takes no name here because its own class fixes its object-model path.
            autoStartup = SalLogger.Create<IonBeamSourceAutoStartup, IIonBeamSourceAutoStartup>(sessionInfo);

            ionBeamSourceObjectName = string.Join(".", ionBeamSourceObjectModelName, "OperatingTimeSinceLastHeat");
            operatingTimeSinceLastHeat = SalLogger.Create<OperatingTimeSinceLastHeat, IOperatingTimeSinceLastHeat>(sessionInfo, ionBeamSourceObjectName);

            ionSourceHeat = new IonSourceForceHeat(sessionInfo);

            ionBeamSourceObjectName = string.Join(".", ionBeamSourceObjectModelName, "PlasmaGas");
            plasmaGas = SalLogger.Create<PlasmaGas, IPlasmaGas>(sessionInfo, ionBeamSourceObjectName);
        }

        /// <summary>
        /// Static factory for the ion beam, independent of any IonBeamSource instance. It reads the
        /// ion entry of the beam settings, builds the beam at the fixed path
        /// Instrument.Beams.IonBeam, and returns both the concrete beam and its SalLogger wrapper.
        /// Any exception, including a missing ion entry in the settings, is logged and becomes a
        /// null result, so callers must handle null.
        /// </summary>
        public static CreateBeamData<IonBeam, IIonBeam> CreateBeam(ISALConfiguration configuration,
                                                                          ISessionInformation sessionInfo)
        {
            try
            {

                var beamSettings = configuration.BeamSettingsCollection[BeamType.Ion];

                IonBeam ionBeam = new IonBeam(sessionInfo, beamSettings, "Instrument.Beams.IonBeam");

                // Callers use the interface through this wrapper, while the concrete instance
                // travels alongside it in the returned data.
                var ionBeamProxy = SalLogger.Wrap<IIonBeam>(ionBeam);

                return new CreateBeamData<IonBeam, IIonBeam>(ionBeam, ionBeamProxy);
            }
            catch (Exception ex)
            {
                SalLogger.LogException(ex, "IonBeam not available: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the Emission Current of the beamsource.
        /// </summary>
        public IBeamSourceEmissionCurrent EmissionCurrent { get; set; }

        /// <summary>
        /// Gets a value indicating whether the plasma heat alert is enabled.
        /// </summary>
        public bool HeatAlertEnabled
        {
            // CheckAutomaticHeatingAvailable throws SALBeamsException, which the COMException
            // handler below does not catch, so an unavailable feature surfaces with its own
            // message instead of the Get HeatAlertEnabled prefix.
            get
            {
                bool result;

                try
                {
                    // Check if function is available otherwise return exception.
                    CheckAutomaticHeatingAvailable();

                    result = beamSource.GetHeatAlertEnabled();
                }
                catch (COMException ex)
                {
                    throw new SALBeamsException("Get HeatAlertEnabled failed. Error: " + ex.Message, ex);
                }

                return result;
            }
        }

        /// <summary>
        /// Gets a value indicating whether Emitter Force heating is available.
        /// </summary>
        public bool ForceHeatingAvailable
        {
            get { return ionSourceHeat.IsAvailable; }
        }

        /// <summary>
        /// Availability of the disruption child is read on each access; the disruption methods and
        /// the event below do not check it themselves.
        /// </summary>
        public bool IsSourceDisruptionAvailable => beamSource.BeamSourceDisruption.IsAvailable;


        /// <summary>
        /// Turn on the heat alert.
        /// </summary>
        public void SetHeatAlertEnabled(bool enabled)
        {
            // Checks if function is available is ObjectModelObject.
            CheckAutomaticHeatingAvailable();

            try
            {
                beamSource.SetHeatAlertEnabled(enabled);
            }
            catch (COMException ex)
            {
                throw new SALBeamsException("SetHeatAlertEnabled failed. Error: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Read on every access with no availability check; only a COMException is translated into
        /// SALBeamsException.
        /// </summary>
        public IonSourceState IonSourceState
        {
            get
            {
                try
                {
                    return beamSource.GetIonSourceState();
                }
                catch (COMException ex)
                {
                    throw new SALBeamsException("Get IonSourceState failed. Error: " + ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Checks automatic heating availability, asks the object model to heat the source, then
        /// inspects the beam's target on state. If heating left the target off, it logs a warning
        /// and sets the target to true, so after a successful call the beam has been requested on.
        /// A COMException from either the heating call or the beam write is rethrown as
        /// SALBeamsException.
        /// </summary>
        public void HeatIonSource()
        {
            CheckAutomaticHeatingAvailable();

            try
            {
                beamSource.HeatIonSource();
                if (!ionBeam.BeamIsOn.TargetValue)
                {
                    SalLogger.LogWarning("IonSource heating did not turn the Ion Beam on");
                    ionBeam.BeamIsOn.TargetValue = true;
                }
            }
            catch (COMException ex)
            {
                throw new SALBeamsException("HeatIonSource failed. Error: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs the force-heat action directly, with no automatic-heating check and no exception
        /// translation here; whether it can run is exposed separately through
        /// ForceHeatingAvailable.
        /// </summary>
        public void ForceHeatIonSource()
        {
            ionSourceHeat.Execute();
        }

        /// <summary>
        /// Queried from the object model on every access; CheckAutomaticHeatingAvailable relies on
        /// it as its guard.
        /// </summary>
        public bool IsAutomaticHeatingAvailable => beamSource.IsAutomaticHeatingAvailable();

        /// <summary>
        /// Checks if the Ion Source heating is required.
        /// </summary>
        public bool IsSourceHeatingRequired
        {
            // The availability check comes before the try, so its SALBeamsException escapes
            // unchanged; only COMExceptions from the query are wrapped.
            get
            {
                // Checks if function is available is ObjectModelObject.
                CheckAutomaticHeatingAvailable();
                try
                {
                    return beamSource.IsSourceHeatingRequired();
                }
                catch (COMException ex)
                {
                    throw new SALBeamsException("IsSourceHeatingRequired failed. Error: " + ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Gets the Expected Life Time Left of the Ion Source.
        /// </summary>
        public IExpectedLifeTimeLeft ExpectedLifeTimeLeft => expectedLifeTime;

        /// <summary>
        /// Gets the Operating time since last heat of the Ion Source.
        /// </summary>
        public IOperatingTimeSinceLastHeat OperatingTimeSinceLastHeat => operatingTimeSinceLastHeat;

        /// <summary>
        /// Gets Lens C2 Voltage of the Ion Source.
        /// </summary>
        public ILensC2Voltage LensC2Voltage => lensC2Voltage;

        /// <summary>
        /// Gets Lens C1 Voltage of the Ion Source.
        /// </summary>
        public ILensC1Voltage LensC1Voltage => lensC1Voltage;

        public IIonBeamSourceAutoStartup AutoStartup => autoStartup;

        /// <summary>
        /// Read straight from the wrapper with no availability check or exception translation.
        /// </summary>
        public double TimeRemainingBeforeHeat => this.beamSource.TimeRemainingBeforeHeat;

        public IPlasmaGas PlasmaGas => plasmaGas;

        /// <summary>
        /// Check if function is available otherwise return exception.
        /// </summary>
        private void CheckAutomaticHeatingAvailable()
        {
            // Guard used by HeatAlertEnabled, SetHeatAlertEnabled, HeatIonSource and
            // IsSourceHeatingRequired before they touch the object model.
            if (!IsAutomaticHeatingAvailable)
            {
                throw new SALBeamsException("Ion Source Automatic Heating is not available.");
            }
        }

        /// <summary>
        /// Pass-throughs to the disruption child with no availability check or exception
        /// translation.
        /// </summary>
        public SharedDataTypes.FibSourceDisruptionData GetMostRecentDisruptionEventData()
        {
            return beamSource.BeamSourceDisruption.GetMostRecentDisruptionEventData();
        }

        public SharedDataTypes.FibSourceDisruptionData GetLastFibSourceDisruptionDataByType(SharedDataTypes.FibSourceDisruptionType disruptionType)
        {
            return beamSource.BeamSourceDisruption.GetLastFibSourceDisruptionDataByType(disruptionType);
        }

        /// <summary>
        /// Combined delegate of this class's subscribers; null means nobody is subscribed, and that
        /// also decides whether this instance is attached to the underlying alert.
        /// </summary>
        private EventHandler<SharedDataTypes.SourceDisruptionAlertEventArgs> sourceDisruptionHandler;

        public event EventHandler<SharedDataTypes.SourceDisruptionAlertEventArgs> SourceDisruptionAlert
        {
            add
            {
                // Attach to the underlying alert only for the first subscriber, so the
                // object-model event carries one handler from this instance however many clients
                // subscribe.
                if (sourceDisruptionHandler is null)
                {
                    beamSource.BeamSourceDisruption.FibSourceDisruptionAlert += HandleFibSourceDisruptionAlert;
                }

                sourceDisruptionHandler += value;
            }
            remove
            {
                sourceDisruptionHandler -= value;

                // Detach from the underlying alert once the last subscriber has been removed.
                if (sourceDisruptionHandler is null)
                {
                    beamSource.BeamSourceDisruption.FibSourceDisruptionAlert -= HandleFibSourceDisruptionAlert;
                }
            }
        }

        /// <summary>
        /// Forwards each underlying alert with its event data unchanged, but subscribers receive a
        /// null sender instead of the original source.
        /// </summary>
        private void HandleFibSourceDisruptionAlert(object source, SharedDataTypes.SourceDisruptionAlertEventArgs e)
        {
            if (!(sourceDisruptionHandler is null))
            {
                sourceDisruptionHandler(null, e);
            }
        }
    }
}
