/*
 * Presents the ion beam's source. The constructor builds one child wrapper per sub-object and
 * names each as the source's object path plus a dotted suffix. It also keeps an
 * OMObjectIonBeamSource for heating, source-state and disruption calls. Heating members first
 * require automatic heating to be available and turn COM failures into SALBeamsException, with the
 * failing operation named in the message. Disruption alerts from the instrument go to this
 * object's own subscribers, and the underlying subscription is held only while someone listens.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;
using System;

namespace Rendario.Applications.SAL.Beams
{
    internal class IonBeamSource : BeamSource, IIonBeamSource
    {
        /// <summary>
        /// Handles heat-alert, heating, source-state and disruption calls; most typed properties
        /// below return the child wrappers built in the constructor.
        /// </summary>
        private OMObjectIonBeamSource beamSource;
        private readonly IIonBeam ionBeam;
        private IExpectedLifeTimeLeft expectedLifeTime;
        private readonly ILensC2Voltage lensC2Voltage;
        private readonly ILensC1Voltage lensC1Voltage;
        private readonly IIonBeamSourceAutoStartup autoStartup;
        private readonly IOperatingTimeSinceLastHeat operatingTimeSinceLastHeat;
        readonly IonSourceForceHeat ionSourceHeat;
        readonly IPlasmaGas plasmaGas;

        public IonBeamSource(ISessionInformation sessionInfo, string ionBeamSourceObjectModelName, IIonBeam ionBeam)
            : base(sessionInfo, ionBeamSourceObjectModelName)
        {
            // Kept so HeatIonSource can switch the beam on when heating left it off.
            this.ionBeam = ionBeam;

            beamSource = new OMObjectIonBeamSource(sessionInfo, ionBeamSourceObjectModelName);

            // string.Join with "." turns a source path P into P.EmissionCurrent; each child below
            // is named the same way.
            string objectName = string.Join(".", ionBeamSourceObjectModelName, "EmissionCurrent");
            EmissionCurrent = new FibBeamSourceEmissionCurrent(sessionInfo, objectName);

            objectName = string.Join(".", ionBeamSourceObjectModelName, "ExtractorVoltage");
            // extractorVoltage and suppressorVoltage are not declared in this class, so these
            // assignments fill fields of BeamSource.
            extractorVoltage = new IonBeamSourceExtractorVoltage(sessionInfo, objectName);

            objectName = string.Join(".", ionBeamSourceObjectModelName, "SuppressorVoltage");
            suppressorVoltage = new IonBeamSourceSuppressorVoltage(sessionInfo, objectName);

            objectName = string.Join(".", ionBeamSourceObjectModelName, "ExpectedLifetimeLeft");
            expectedLifeTime = SalLogger.Create<ExpectedLifeTimeLeft, IExpectedLifeTimeLeft>(sessionInfo, objectName);

            objectName = string.Join(".", ionBeamSourceObjectModelName, "LensC2Voltage");
            lensC2Voltage = SalLogger.Create<LensC2Voltage, ILensC2Voltage>(sessionInfo, objectName);

            objectName = string.Join(".", ionBeamSourceObjectModelName, "LensC1Voltage");
            lensC1Voltage = SalLogger.Create<LensC1Voltage, ILensC1Voltage>(sessionInfo, objectName);

            // The auto-startup object takes no name from here: it binds to a fixed path of its
            // own.
            autoStartup = SalLogger.Create<IonBeamSourceAutoStartup, IIonBeamSourceAutoStartup>(sessionInfo);

            objectName = string.Join(".", ionBeamSourceObjectModelName, "OperatingTimeSinceLastHeat");
            operatingTimeSinceLastHeat = SalLogger.Create<OperatingTimeSinceLastHeat, IOperatingTimeSinceLastHeat>(sessionInfo, objectName);

            // Force heating is built from the session alone and does not use the source path.
            ionSourceHeat = new IonSourceForceHeat(sessionInfo);

            objectName = string.Join(".", ionBeamSourceObjectModelName, "PlasmaGas");
            plasmaGas = SalLogger.Create<PlasmaGas, IPlasmaGas>(sessionInfo, objectName);
        }

        /// <summary>
        /// Builds the ion beam at the fixed path Instrument.Beams.IonBeam from the Ion entry of the
        /// configured beam settings. It returns the beam together with the logging wrapper that
        /// callers see. Any failure, including a missing settings entry, is logged and gives null,
        /// so callers must check the result.
        /// </summary>
        public static CreateBeamData<IonBeam, IIonBeam> CreateBeam(Infrastructure.ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            try
            {
                IBeamSettings beamSettings = configuration.BeamSettingsCollection[Common.Metadata.BeamType.Ion];

                IonBeam beam = new IonBeam(sessionInfo, beamSettings, "Instrument.Beams.IonBeam");
                IIonBeam exposedBeam = SalLogger.Wrap<IIonBeam>(beam);
                return new CreateBeamData<IonBeam, IIonBeam>(beam, exposedBeam);
            }
            catch (Exception ex)
            {
                SalLogger.LogException(ex, "IonBeam not available: " + ex.Message);
                return null;
            }
        }

        public IBeamSourceEmissionCurrent EmissionCurrent { get; set; }

        public bool HeatAlertEnabled
        {
            get
            {
                try
                {
                    // This check throws SALBeamsException itself, which the COMException handler
                    // below does not catch, so it reaches the caller unchanged.
                    CheckAutomaticHeatingAvailable();

                    return beamSource.GetHeatAlertEnabled();
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new SALBeamsException("Get HeatAlertEnabled failed. Error: " + ex.Message, ex);
                }
            }
        }

        public bool ForceHeatingAvailable
        {
            // Comes from the force-heat object, not from automatic heating; ForceHeatIonSource
            // uses the same object and checks neither flag.
            get { return ionSourceHeat.IsAvailable; }
        }

        public bool IsSourceDisruptionAvailable { get { return beamSource.BeamSourceDisruption.IsAvailable; } }

        public void SetHeatAlertEnabled(bool enabled)
        {
            // Called outside the try, so an unavailable heater fails before any COM call.
            CheckAutomaticHeatingAvailable();

            try
            {
                beamSource.SetHeatAlertEnabled(enabled);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new SALBeamsException("SetHeatAlertEnabled failed. Error: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Not gated by the automatic-heating check, unlike the other heating members.
        /// </summary>
        public IonSourceState IonSourceState
        {
            get
            {
                try
                {
                    return beamSource.GetIonSourceState();
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new SALBeamsException("Get IonSourceState failed. Error: " + ex.Message, ex);
                }
            }
        }

        public void HeatIonSource()
        {
            CheckAutomaticHeatingAvailable();

            try
            {
                beamSource.HeatIonSource();

                // Checked after heating: if the beam's on-target is still false, a warning is
                // logged and the target set to true, so a successful heat ends with the beam
                // requested on. A COM failure in either step surfaces as SALBeamsException.
                if (ionBeam.BeamIsOn.TargetValue == false)
                {
                    SalLogger.LogWarning("IonSource heating did not turn the Ion Beam on");
                    ionBeam.BeamIsOn.TargetValue = true;
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new SALBeamsException("HeatIonSource failed. Error: " + ex.Message, ex);
            }
        }

        public void ForceHeatIonSource()
        {
            // Skips CheckAutomaticHeatingAvailable and any COM exception translation; failures
            // come straight from the force-heat object.
            ionSourceHeat.Execute();
        }

        public bool IsAutomaticHeatingAvailable
        {
            get
            {
                // Queried anew on every call, and COM errors here are not translated.
                return beamSource.IsAutomaticHeatingAvailable();
            }
        }

        public bool IsSourceHeatingRequired
        {
            get
            {
                CheckAutomaticHeatingAvailable();

                try
                {
                    return beamSource.IsSourceHeatingRequired();
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new SALBeamsException("IsSourceHeatingRequired failed. Error: " + ex.Message, ex);
                }
            }
        }

        public IExpectedLifeTimeLeft ExpectedLifeTimeLeft { get { return expectedLifeTime; } }

        public IOperatingTimeSinceLastHeat OperatingTimeSinceLastHeat { get { return operatingTimeSinceLastHeat; } }

        public ILensC2Voltage LensC2Voltage { get { return lensC2Voltage; } }

        public ILensC1Voltage LensC1Voltage { get { return lensC1Voltage; } }

        public IIonBeamSourceAutoStartup AutoStartup { get { return autoStartup; } }

        public double TimeRemainingBeforeHeat
        {
            get
            {
                // Passed through with neither the availability check nor exception translation.
                return beamSource.TimeRemainingBeforeHeat;
            }
        }

        public IPlasmaGas PlasmaGas
        {
            get
            {
                return plasmaGas;
            }
        }

        private void CheckAutomaticHeatingAvailable()
        {
            // Shared guard for HeatAlertEnabled, SetHeatAlertEnabled, HeatIonSource and
            // IsSourceHeatingRequired.
            if (!IsAutomaticHeatingAvailable)
            {
                throw new SALBeamsException("Ion Source Automatic Heating is not available.");
            }
        }

        public FibSourceDisruptionData GetMostRecentDisruptionEventData()
        {
            return beamSource.BeamSourceDisruption.GetMostRecentDisruptionEventData();
        }

        public FibSourceDisruptionData GetLastFibSourceDisruptionDataByType(FibSourceDisruptionType disruptionType)
        {
            return beamSource.BeamSourceDisruption.GetLastFibSourceDisruptionDataByType(disruptionType);
        }

        /// <summary>
        /// Combined delegate of this object's subscribers; whether it is null tells whether the
        /// instrument event is hooked.
        /// </summary>
        EventHandler<SourceDisruptionAlertEventArgs> sourceDisruptionHandler;

        public event EventHandler<SourceDisruptionAlertEventArgs> SourceDisruptionAlert
        {
            add
            {
                // The first subscriber hooks the instrument's alert, so one forwarding handler
                // serves any number of listeners.
                if (sourceDisruptionHandler == null)
                {
                    beamSource.BeamSourceDisruption.FibSourceDisruptionAlert += new EventHandler<SourceDisruptionAlertEventArgs>(HandleFibSourceDisruptionAlert);
                }

                sourceDisruptionHandler += value;
            }
            remove
            {
                sourceDisruptionHandler -= value;

                if (sourceDisruptionHandler == null)
                {
                    // A new delegate for the same instance method compares equal to the one added,
                    // so this detaches the original handler once the last subscriber leaves.
                    beamSource.BeamSourceDisruption.FibSourceDisruptionAlert -= new EventHandler<SourceDisruptionAlertEventArgs>(HandleFibSourceDisruptionAlert);
                }
            }
        }

        private void HandleFibSourceDisruptionAlert(object source, SourceDisruptionAlertEventArgs e)
        {
            // Passes the instrument's arguments on unchanged, but with a null sender rather than
            // this object.
            sourceDisruptionHandler?.Invoke(null, e);
        }
    }
}
