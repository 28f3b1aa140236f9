/*
 * Presents the ion beam source to SAL users. The constructor builds one wrapper per child node
 * under the source's object path, and most operations delegate to an OMObjectIonBeamSource,
 * wrapping a COMException in a SALBeamsException that carries the COM message. Heating operations
 * first require automatic heating to be available. A static factory builds the ion beam itself and
 * returns null if that fails. Source disruption alerts are forwarded through an event that
 * attaches to the underlying alert only while it has subscribers.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Beams
{
    internal class IonBeamSource : BeamSource, IIonBeamSource
    {
        #region Fields

        private OMObjectIonBeamSource beamSource;
        private IIonBeam ionBeam;

        private IExpectedLifeTimeLeft expectedLifeTime;
        private ILensC2Voltage lensC2Voltage;
        private ILensC1Voltage lensC1Voltage;
        private readonly IIonBeamSourceAutoStartup autoStartup;
        private IOperatingTimeSinceLastHeat operatingTimeSinceLastHeat;
        private IonSourceForceHeat ionSourceHeat;
        private IPlasmaGas plasmaGas;
        #endregion

        #region Constructor

        /// <summary>
        /// The ion beam is kept so HeatIonSource can switch the beam on after heating.
        /// </summary>
        public IonBeamSource(ISessionInformation sessionInfo, string ionBeamSourceObjectModelName, IIonBeam ionBeam) : base(sessionInfo, ionBeamSourceObjectModelName)
        {
            this.ionBeam = ionBeam;
            beamSource = new OMObjectIonBeamSource(sessionInfo, ionBeamSourceObjectModelName);

            // Child paths are the source path plus a dot and the child name, e.g. "Src" gives
            // "Src.EmissionCurrent".
            string fullPath = string.Join(".", ionBeamSourceObjectModelName, "EmissionCurrent");
            EmissionCurrent = new FibBeamSourceEmissionCurrent(sessionInfo, fullPath);

            fullPath = string.Join(".", ionBeamSourceObjectModelName, "ExtractorVoltage");
            extractorVoltage = new IonBeamSourceExtractorVoltage(sessionInfo, fullPath);

            fullPath = string.Join(".", ionBeamSourceObjectModelName, "SuppressorVoltage");
            suppressorVoltage = new IonBeamSourceSuppressorVoltage(sessionInfo, fullPath);

            fullPath = string.Join(".", ionBeamSourceObjectModelName, "ExpectedLifetimeLeft");
            expectedLifeTime = SalLogger.Create<ExpectedLifeTimeLeft, IExpectedLifeTimeLeft>(sessionInfo, fullPath);

            fullPath = string.Join(".", ionBeamSourceObjectModelName, "LensC2Voltage");
            lensC2Voltage = SalLogger.Create<LensC2Voltage, ILensC2Voltage>(sessionInfo, fullPath);

            fullPath = string.Join(".", ionBeamSourceObjectModelName, "LensC1Voltage");
            lensC1Voltage = SalLogger.Create<LensC1Voltage, ILensC1Voltage>(sessionInfo, fullPath);

            // Unlike the other children, auto startup and force heat are built without the source
            // path.
            autoStartup = SalLogger.Create<IonBeamSourceAutoStartup, IIonBeamSourceAutoStartup>(sessionInfo);

            fullPath = string.Join(".", ionBeamSourceObjectModelName, "OperatingTimeSinceLastHeat");
            operatingTimeSinceLastHeat = SalLogger.Create<OperatingTimeSinceLastHeat, IOperatingTimeSinceLastHeat>(sessionInfo, fullPath);

            ionSourceHeat = new IonSourceForceHeat(sessionInfo);

            fullPath = string.Join(".", ionBeamSourceObjectModelName, "PlasmaGas");
            plasmaGas = SalLogger.Create<PlasmaGas, IPlasmaGas>(sessionInfo, fullPath);
        }

        #endregion

        #region CreateFunction

        /// <summary>
        /// Builds the ion beam from the Ion entry of the beam settings at a fixed object path and
        /// returns it both raw and wrapped by SalLogger. Any exception is logged and null is
        /// returned, so callers must test for null.
        /// </summary>
        public static CreateBeamData<IonBeam, IIonBeam> CreateBeam(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            try
            {
                IBeamSettings settings = configuration.BeamSettingsCollection[BeamType.Ion];
                const string beamPath = "Instrument.Beams.IonBeam";
                var ionBeam = new IonBeam(sessionInfo, settings, beamPath);
                var ionBeamWrapped = SalLogger.Wrap<IIonBeam>(ionBeam);
                return new CreateBeamData<IonBeam, IIonBeam>(ionBeam, ionBeamWrapped);
            }
            catch (Exception e)
            {
                SalLogger.LogException(e, "IonBeam not available: " + e.Message);
                return null;
            }
        }

        #endregion

        #region Property
        public IBeamSourceEmissionCurrent EmissionCurrent { get; set; }

        #endregion

        public bool HeatAlertEnabled
        {
            get
            {
                try
                {
                    // This check throws a SALBeamsException, which the COMException catch below
                    // lets through unchanged.
                    CheckAutomaticHeatingAvailable();
                    return beamSource.GetHeatAlertEnabled();
                }
                catch (COMException e)
                {
                    throw new SALBeamsException("Get HeatAlertEnabled failed. Error: " + e.Message, e);
                }
            }
        }

        public bool ForceHeatingAvailable => ionSourceHeat.IsAvailable;

        public bool IsSourceDisruptionAvailable => beamSource.BeamSourceDisruption.IsAvailable;

        public void SetHeatAlertEnabled(bool enabled)
        {
            // The check sits before the try, so unavailability is reported before any node is
            // touched.
            CheckAutomaticHeatingAvailable();
            try
            {
                beamSource.SetHeatAlertEnabled(enabled);

            }
            catch (COMException e)
            {
                throw new SALBeamsException("SetHeatAlertEnabled failed. Error: " + e.Message, e);
            }
        }

        public IonSourceState IonSourceState
        {
            get
            {
                try
                {
                    return beamSource.GetIonSourceState();
                }
                catch (COMException e)
                {
                    throw new SALBeamsException("Get IonSourceState failed. Error: " + e.Message, e);
                }
            }
        }

        public void HeatIonSource()
        {
            CheckAutomaticHeatingAvailable();
            try
            {
                // Heating comes first; if the beam's target on state is still false afterwards, a
                // warning is logged and the beam is switched on.
                beamSource.HeatIonSource();
                if (!ionBeam.BeamIsOn.TargetValue)
                {
                    SalLogger.LogWarning("IonSource heating did not turn the Ion Beam on");
                    ionBeam.BeamIsOn.TargetValue = true;
                }
            }
            catch (COMException e)
            {
                throw new SALBeamsException("HeatIonSource failed. Error: " + e.Message, e);
            }
        }

        public void ForceHeatIonSource()
        {
            // Uses the separate IonSourceForceHeat object and skips the automatic heating check;
            // ForceHeatingAvailable reports whether that object is available.
            ionSourceHeat.Execute();
        }

        public bool IsAutomaticHeatingAvailable
        {
            get
            {
                // Every CheckAutomaticHeatingAvailable call tests this value.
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
                catch (COMException e)
                {
                    throw new SALBeamsException("IsSourceHeatingRequired failed. Error: " + e.Message, e);
                }
            }
        }

        public IExpectedLifeTimeLeft ExpectedLifeTimeLeft => expectedLifeTime;

        public IOperatingTimeSinceLastHeat OperatingTimeSinceLastHeat => operatingTimeSinceLastHeat;

        public ILensC2Voltage LensC2Voltage => lensC2Voltage;

        public ILensC1Voltage LensC1Voltage => lensC1Voltage;

        public IIonBeamSourceAutoStartup AutoStartup => autoStartup;

        public double TimeRemainingBeforeHeat
        {
            get
            {
                return beamSource.TimeRemainingBeforeHeat;
            }
        }

        public IPlasmaGas PlasmaGas => plasmaGas;

        private void CheckAutomaticHeatingAvailable()
        {
            if (!IsAutomaticHeatingAvailable)
            {
                throw new SALBeamsException("Ion Source Automatic Heating is not available.");
            }
        }

        /// <summary>
        /// Gets the data for the FIB source disruption event that most recently occurred (sorted by detection start).
        /// </summary>
        public FibSourceDisruptionData GetMostRecentDisruptionEventData()
        {
            return beamSource.BeamSourceDisruption.GetMostRecentDisruptionEventData();
        }

        /// <summary>
        /// Gets the last recorded FIB source disruption data of disruptionType (sorted by detection start).
        /// </summary>
        public FibSourceDisruptionData GetLastFibSourceDisruptionDataByType(FibSourceDisruptionType disruptionType)
        {
            return beamSource.BeamSourceDisruption.GetLastFibSourceDisruptionDataByType(disruptionType);
        }

        /// <summary>
        /// Holds the combined subscribers of SourceDisruptionAlert; it is null when there are none.
        /// </summary>
        private EventHandler<SourceDisruptionAlertEventArgs> sourceDisruptionHandler;

        /// <summary>
        /// An event indicating that FIB Source disruption detection has been triggered.
        /// </summary>
        public event EventHandler<SourceDisruptionAlertEventArgs> SourceDisruptionAlert
        {
            // The underlying alert is attached only when the first subscriber arrives, so there is
            // one underlying subscription however many handlers are added.
            add
            {
                if (sourceDisruptionHandler == null)
                {
                    // CodeAnalysis take the address of the new class function instead of the existing one, leading to null pointer if usage of the delegate reference
                    // ReSharper disable once RedundantDelegateCreation
                    beamSource.BeamSourceDisruption.FibSourceDisruptionAlert += new EventHandler<SourceDisruptionAlertEventArgs>(HandleFibSourceDisruptionAlert);
                }
                sourceDisruptionHandler += value;
            }
            remove
            {
                // After removal, the underlying alert is detached once no subscriber is left.
                sourceDisruptionHandler -= value;
                if (sourceDisruptionHandler == null)
                {
                    // CodeAnalysis take the address of the new class function instead of the existing one, leading to null pointer if usage of the delegate reference
                    // ReSharper disable once RedundantDelegateCreation
                    beamSource.BeamSourceDisruption.FibSourceDisruptionAlert -= new EventHandler<SourceDisruptionAlertEventArgs>(HandleFibSourceDisruptionAlert);
                }
            }
        }

        void HandleFibSourceDisruptionAlert(object source, SourceDisruptionAlertEventArgs e)
        {
            if (sourceDisruptionHandler != null)
            {
                // Forwards the event args with a null sender instead of the original source.
                sourceDisruptionHandler(null, e);
            }
        }
    }
}
