/*
 * Provides the shared base for a charged or laser beam and the scanning objects it owns. The Beam
 * constructor builds each sub-control under an object-model name made from the beam's name, a dot
 * and the part name. Subclasses supply the expected-current and diameter predictions that
 * Apertures calls back into. Beam settling times live in a lock-protected field and are handed out
 * as clones. BeamScanning takes its resolution lists from the offline configuration according to
 * beam type, and it keeps scan mode, resolution and color depth in memory, raising events on
 * change.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using SP = Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using System.Timers;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Abstract beam. Concrete subclasses provide the prediction members, Source,
    /// PredefinedVoltages, beam-current lists and MuiStigmator. Everything else is built here from
    /// the session and the beam's object-model name.
    /// </summary>
    internal abstract class Beam : IBeam
    {
        /// <summary>
        /// Part names joined to the beam name with a dot. For example, a beam named "Ion" gets its
        /// high voltage at "Ion.HV".
        /// </summary>
        protected const string horizontalFieldWidthObjectModelName = "HorizontalFieldWidth";
        protected const string highVoltageObjectModelName = "HV";
        protected const string workingDistanceObjectModelName = "WorkingDistance";
        protected const string eucentricWorkingDistanceObjectModelName = "EucentricWorkingDistance";
        protected const string muiWorkingDistanceObjectModelName = "MUIWorkingDistance";
        protected const string beamShiftObjectModelName = "BeamShift";
        protected const string stigmatorObjectModelName = "Stigmator";
        protected const string aperturesObjectModelName = "Apertures";
        protected const string beamScanningObjectModelName = "Scanning";
        protected const string beamIsBlankedName = "IsBlanked";
        protected const string scanRotationName = "ScanRotation";
        protected const string pixelRatioName = "PixelRatioWidthOverHeight";
        protected const string scanningDwellTimeName = "Scanning.DwellTime";
        protected const string beamDiameterName = "Diameter";
        private readonly string beamObjectModelName;
        /// <summary>
        /// Guards beamCurrentSettlingTimes. It is a private object so that outside code locking on
        /// the beam cannot block these accessors.
        /// </summary>
        private readonly object beamCurrentSettlingTimesLock = new object();

        public Rendario.Common.Quantities.Angle BeamTiltAngle => beamTiltAngle;

        public abstract Current GetExpectedBeamCurrent(Voltage voltage, double spot, Length apertureDiameter);

        public abstract Current GetExpectedBeamCurrent(Voltage voltage, double spot, int apertureIndex);

        public abstract Rendario.Common.Quantities.Length GetExpectedBeamDiameter(Voltage voltage, double spot, Rendario.Common.Quantities.Length apertureDiameter);

        public abstract Rendario.Common.Quantities.Length GetExpectedBeamDiameter(Voltage voltage, double spot, int apertureIndex);

        /// <summary>
        /// Called by Apertures for every index from 0 to 9 during the nearest-current search, so an
        /// override must answer for all ten indices.
        /// </summary>
        public abstract Rendario.Common.Quantities.Current GetExpectedBeamCurrentByIndex(int apertureIndex);

        public abstract IBeamSource Source { get; }

        public abstract IList<Rendario.Common.Quantities.Voltage> PredefinedVoltages { get; }

        public abstract IList<Current> GetBeamCurrents();
        public abstract IList<Current> GetBeamCurrents(Voltage highVoltage);


        public IApertures Apertures => apertures;

        public IBeamScanning Scanning => beamScanning;

        public IHighVoltage HighVoltage => highVoltageProxy;

        public IHorizontalFieldWidth HorizontalFieldWidth => horizontalFieldWidth;

        public IBeamShift BeamShift => beamShift;

        public IStigmator Stigmator => stigmator;

        public IWorkingDistance WorkingDistance => workingDistance;

        public IMuiWorkingDistance MuiWorkingDistance => muiWorkingDistance;

        public IEucentricWorkingDistance EucentricWorkingDistance => eucentricWorkingDistance;

        public IBeamSpot BeamSpot => beamSpot;

        private readonly Apertures apertures;

        private readonly IHorizontalFieldWidth horizontalFieldWidth;

        /// <summary>
        /// The concrete HighVoltage is kept because the settings code reads and writes its
        /// SettlingTimes and TargetValue. highVoltageProxy is the same instance, exposed only
        /// through IHighVoltage.
        /// </summary>
        private readonly HighVoltage highVoltage;
        private readonly IHighVoltage highVoltageProxy;

        private readonly IWorkingDistance workingDistance;

        private readonly IEucentricWorkingDistance eucentricWorkingDistance;

        private readonly IMuiWorkingDistance muiWorkingDistance;

        private readonly IBeamShift beamShift;

        private readonly IHalfOpeningAngle halfOpeningAngle;

        private readonly IBeamDiameter beamDiameter;

        /// <summary>
        /// Starts at zero. It is protected so that subclasses can set a tilt that BeamTiltAngle
        /// then reports.
        /// </summary>
        protected Rendario.Common.Quantities.Angle beamTiltAngle = new Rendario.Common.Quantities.Angle(0d);

        protected IBeamScanning beamScanning;

        private IStigmator stigmator;
        /// <summary>
        /// May be null. Both the getter and setter of BeamCurrentSettlingTimes take
        /// beamCurrentSettlingTimesLock before touching it.
        /// </summary>
        private SP.ValueChangeSettlingTimes beamCurrentSettlingTimes;
        protected BeamSpot beamSpot;

        /// <summary>
        /// Sets the voltage target first, then the current target. The cast requires the
        /// BeamCurrent instance to implement IWritableTargetValue&lt;Current&gt;; if it does not,
        /// an InvalidCastException is raised after the voltage has already changed.
        /// </summary>
        public void SetBeamCurrentAndHighVoltage(Current current, Voltage voltage)
        {
            highVoltage.TargetValue = voltage;
            ((IWritableTargetValue<Current>)beamCurrent).TargetValue = current;
        }

        /// <summary>
        /// Null settings fail before any sub-control is built, naming the beam in the message.
        /// </summary>
        protected Beam(ISessionInformation sessionInfo, SP.IBeamSettings beamSettings, string beamObjectModelName)
        {
            if (beamSettings == null)
            {
                throw new ConfigurationErrorsException(String.Format("No beam settings defined for beam '{0}'",
                    beamObjectModelName));
            }

            this.beamObjectModelName = beamObjectModelName;

            string horizontalFieldWidthModelName = string.Format("{0}.{1}", beamObjectModelName,
                horizontalFieldWidthObjectModelName);
            horizontalFieldWidth =
                SalLogger.Create<HorizontalFieldWidth, Rendario.Applications.SAL.IHorizontalFieldWidth>(sessionInfo,
                    horizontalFieldWidthModelName);

            string highVoltageModelName = string.Format("{0}.{1}", beamObjectModelName, highVoltageObjectModelName);
            // The beam type from the settings is passed on to the high-voltage control.
            highVoltage = new HighVoltage(sessionInfo, highVoltageModelName, beamSettings.BeamType);
            highVoltageProxy = highVoltage;

            string workingDistanceModelName =
                string.Format("{0}.{1}", beamObjectModelName, workingDistanceObjectModelName);
            workingDistance =
                SalLogger.Create<WorkingDistance, Rendario.Applications.SAL.IWorkingDistance>(sessionInfo,
                    workingDistanceModelName);

            string eucentricWorkingDistanceModelName = string.Format("{0}.{1}", beamObjectModelName,
                eucentricWorkingDistanceObjectModelName);
            eucentricWorkingDistance = SalLogger.Create<EucentricWorkingDistance, IEucentricWorkingDistance>(sessionInfo,
                eucentricWorkingDistanceModelName);

            string muiWorkingDistanceModelName = string.Format("{0}.{1}", beamObjectModelName,
                muiWorkingDistanceObjectModelName);

            muiWorkingDistance = SalLogger.Create<MuiWorkingDistance, IMuiWorkingDistance>(sessionInfo,
                eucentricWorkingDistanceModelName);

            string beamShiftModelName = string.Format("{0}.{1}", beamObjectModelName, beamShiftObjectModelName);
            beamShift = SalLogger.Create<BeamShift, IBeamShift>(sessionInfo, beamShiftModelName);

            string halfOpeningAngleModelName =
                string.Format("{0}.{1}", beamObjectModelName, "HalfOpeningAngle");
            halfOpeningAngle =
                SalLogger.Create<HalfOpeningAngle, Rendario.Applications.SAL.IHalfOpeningAngle>(sessionInfo,
                    halfOpeningAngleModelName);

            var stigmatorModelName = string.Format("{0}.{1}", beamObjectModelName, stigmatorObjectModelName);
            stigmator = SalLogger.Create<Stigmator, IStigmator>(sessionInfo,stigmatorModelName, "X", "Y");

            var aperturesModelName = string.Format("{0}.{1}", beamObjectModelName, aperturesObjectModelName);
            // Passes this before construction finishes. Apertures only stores it, so no abstract
            // member runs from here.
            apertures = new Apertures(this, sessionInfo, aperturesModelName);

            beamSpot = new BeamSpot(sessionInfo, beamObjectModelName);

            //get beam diameter

            var beamDiameterModelName = string.Format("{0}.{1}", beamObjectModelName, beamDiameterName);

            beamDiameter = SalLogger.Create<BeamDiameter, IBeamDiameter>(sessionInfo,
                    beamDiameterModelName);

            // Assigned last because the setter writes highVoltage.SettlingTimes, which needs
            // highVoltage to exist already.
            this.BeamSettings = beamSettings;
        }

        /// <summary>
        /// The getter builds a new BeamSettings on every call. The current settling times are
        /// cloned under the lock so the caller cannot change the beam's copy, while the
        /// high-voltage settling times are taken as highVoltage returns them.
        /// </summary>
        public SP.IBeamSettings BeamSettings
        {
            get
            {
                SP.BeamSettlingTimes beamSettlingTimes = new SP.BeamSettlingTimes();


                lock (beamCurrentSettlingTimesLock)
                {
                    if (this.beamCurrentSettlingTimes != null)
                    {
                        beamSettlingTimes.BeamCurrentSettlingTimes =
                            (SP.ValueChangeSettlingTimes)this.beamCurrentSettlingTimes.Clone();
                    }
                }

                beamSettlingTimes.HighVoltageSettlingTimes = highVoltage.SettlingTimes;

                SP.BeamSettings beamSettings = new SP.BeamSettings();
                ((SP.IBeamSettings)beamSettings).BeamSettlingTimes = beamSettlingTimes;

                return beamSettings;
            }
            set
            {
                // A null value throws SALBeamsException before either settling-time value is
                // changed.
                if (value == null)
                {
                    throw new SALBeamsException("Beam settings are not specified");
                }

                // Stored through the property, so the assignment happens under the lock. The
                // object is kept as given rather than cloned.
                this.BeamCurrentSettlingTimes = value.BeamSettlingTimes.BeamCurrentSettlingTimes;
                highVoltage.SettlingTimes = value.BeamSettlingTimes.HighVoltageSettlingTimes;
            }
        }

        /// <summary>
        /// Returns a clone made under the lock, or null when none is set, so readers never share
        /// the stored instance.
        /// </summary>
        public SP.ValueChangeSettlingTimes BeamCurrentSettlingTimes
        {
            get
            {
                lock (beamCurrentSettlingTimesLock)
                {
                    SP.ValueChangeSettlingTimes valueChangeSettlingTimes = beamCurrentSettlingTimes;
                    if (beamCurrentSettlingTimes != null)
                    {
                        valueChangeSettlingTimes =
                            (SP.ValueChangeSettlingTimes)this.beamCurrentSettlingTimes.Clone();
                    }

                    return valueChangeSettlingTimes;
                }
            }
            set
            {
                lock (beamCurrentSettlingTimesLock)
                {
                    this.beamCurrentSettlingTimes = value;
                }
            }
        }

        private void SetBeamCurrent(Current beamCurrent, bool useSettlingTimes)
        {
        }

        public abstract IMuiStigmator MuiStigmator { get; }
        public abstract Current GetExpectedBeamCurrent(Length apertureDiameter);

        /// <summary>
        /// Field initializers run before the constructor body, so these controls exist even though
        /// they are created without a session.
        /// </summary>
        private readonly IBeamBlanking beamBlanker = new BeamBlanking(null, "BeamBlanker");

        public IBeamBlanking BeamBlanker => beamBlanker;

        private readonly IBeamCurrent beamCurrent = new BeamCurrent(null, "BeamCurrent");
        public IBeamCurrent BeamCurrent => beamCurrent;

        private readonly IBeamCurrentIndex beamCurrentIndex = new BeamCurrentIndex(null, "BeamCurrentIndex");

        public IBeamCurrentIndex BeamCurrentIndex => beamCurrentIndex;

        private readonly IBeamIsOn beamIsOn = new BeamIsOn(null, "BeamIsOn");
        public IBeamIsOn BeamIsOn => beamIsOn;

        public IBeamDiameter BeamDiameter => beamDiameter;

        private readonly IPixelRatioWidthOverHeight pixelRatioWidthOverHeight = new PixelRatioWidthOverHeight(null, "PixelRatioWidthOverHeight");
        public IPixelRatioWidthOverHeight PixelRatioWidthOverHeight => pixelRatioWidthOverHeight;

        private readonly IScanRotation scanRotation = new ScanRotation(null, "ScanRotation");
        public IScanRotation ScanRotation => scanRotation;

        public IHalfOpeningAngle HalfOpeningAngle => halfOpeningAngle;
    }

    /// <summary>
    /// Every getter returns a constant (100.0 for the current, 0.0 otherwise), and the setter does
    /// nothing.
    /// </summary>
    internal class BeamCurrentByCurrentInterface
    {
        private const string beamCurrentObjectModelName = "BeamCurrent";
        private const string beamCurrentsListObjectModelName = "BeamCurrentsList";

        internal BeamCurrentByCurrentInterface(ISessionInformation sessionInfo, string beamObjectModelName)
        {
        }

        internal double GetBeamCurrent()
        {
            return 100.0;
        }

        internal void SetBeamCurrent(double beamCurrent)
        {
        }

        private double GetBestMatchingBeamCurrent(double beamCurrent)
        {
            return 0.0;
        }


        internal double GetBeamCurrentMeasuredValue()
        {
            return 0.0;
        }
    }

    /// <summary>
    /// Keeps VerticalPosition in a field, defaulting to 0, with no link to the session or object
    /// name.
    /// </summary>
    public class BeamLineModeSettings : Rendario.Applications.SAL.IBeamLineModeSettings
    {
        private double position;

        public BeamLineModeSettings(ISessionInformation sessionInfo, string beamScanningObjectName)
        {
        }

        public double VerticalPosition
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }
    }

    /// <summary>
    /// Adds nothing to BeamScanModeBase; it only supplies the concrete type that BeamScanning
    /// creates.
    /// </summary>
    internal class BeamScanMode : BeamScanModeBase
    {
        public BeamScanMode(ISessionInformation sessionInfo, string beamScanModeObjectName) : base(sessionInfo, beamScanModeObjectName)
        {
        }
    }

    /// <summary>
    /// Holds mode, target, actual value and controllability in memory. Each of TargetValue,
    /// ActualValue and IsControllable raises its event on every assignment.
    /// </summary>
    internal class BeamScanModeBase : IScanMode
    {
        private readonly bool isAvailable;
        private ScanMode actualValue;
        private ScanMode targetValue;
        bool controllable;

        private ScanMode currentMode;

        public BeamScanModeBase(ISessionInformation sessionInfo, string beamScanModeObjectName)
        {
            // Ordinal, case-sensitive test on the object name. A name containing "Infrared" leaves
            // isAvailable false, and then Mode rejects both reads and writes.
            var isIrBeam = beamScanModeObjectName.Contains("Infrared");
            if (!isIrBeam)
            {
                isAvailable = true;
            }
        }

        public ScanMode Mode
        {
            get
            {
                // The getter wraps the NotSupportedException in a logged SALBeamsException, while
                // the setter throws NotSupportedException unwrapped.
                try
                {
                    if (!isAvailable)
                    {
                        throw new NotSupportedException();
                    }
                    return currentMode;
                }
                catch (Exception e)
                {
                    SALBeamsException exception = new SALBeamsException("Cannot get scan mode", e);
                    SalLogger.LogException(exception, string.Empty);
                    throw exception;
                }
            }

            set
            {
                if (!isAvailable)
                {
                    throw new NotSupportedException();
                }
                // Mode is a separate field from TargetValue and ActualValue, and setting it raises
                // no event.
                currentMode = value;

            }
        }

        public ScanMode TargetValue
        {
            get => targetValue;
            // Raises TargetValueChanged even when the new value equals the old one.
            set
            {
                targetValue = value;
                this.TargetValueChanged?.Invoke(this, new Rendario.EventArgs<SAL.ScanMode>(TargetValue));
            }
        }

        /// <summary>
        /// The read-only interface view returns the same field as the public property.
        /// </summary>
        ScanMode SAL.ITargetValue<ScanMode>.TargetValue => targetValue;

        public event EventHandler<EventArgs<bool>> ControllableChanged;
        public event EventHandler<EventArgs<ScanMode>> TargetValueChanged;
        public event EventHandler<EventArgs<ScanMode>> ActualValueChanged;

        public bool IsControllable
        {
            get => controllable;
            set
            {
                controllable = value;
                this.ControllableChanged?.Invoke(this, new EventArgs<bool>(IsControllable));
            }
        }

        public ScanMode ActualValue
        {
            get => actualValue;
            set
            {
                actualValue = value;
                this.ActualValueChanged?.Invoke(this, new Rendario.EventArgs<SAL.ScanMode>(ActualValue));
            }
        }

        public bool IsAvailable => isAvailable;
    }

    /// <summary>
    /// Scanning state for one beam. Resolutions come from configuration by beam type, while
    /// resolution, color depth, raster and dwell time are held in memory.
    /// </summary>
    internal class BeamScanning : Rendario.Applications.SAL.IBeamScanning
    {
        private const string resolutionsObjectModelName = "Resolutions";
        private const string scanModeObjectModelName = "ScanMode";
        private const string dwellTimeName = "DwellTime";
        private const string FrameTimeName = "FrameTime";
        private const string externalScanSyncEnabledName = "ExternalScanSyncEnabled";
        private const string scanSynchronizationName = "ScanSynchronization";
        private const string UbsCorrectionName = "UbsCorrection";
        private readonly BeamScanMode beamScanMode;
        private readonly ReducedAreaScanSettings reducedAreaScanSettings;
        private readonly FullFrameSettings fullFrameSettings;
        private DwellTime dwellTime;

        private FrameTime frameTime;

        private ExternalScanSyncEnabled externalScanSyncEnabled;


        private readonly IScanSynchronization scanSynchronization;
        private readonly IUbsCorrection ubsCorrection;
        private readonly BeamSpotModeSettings beamSpotModeSettings;
        private readonly IBeamLineModeSettings beamLineModeSettings;
        private readonly BeamType beamtype;

        public Rendario.Applications.SAL.IBeamSpotModeSettings BeamSpotModeSettings => beamSpotModeSettings;

        public Rendario.Applications.SAL.IBeamLineModeSettings BeamLineModeSettings => beamLineModeSettings;

        /// <summary>
        /// Sub-objects are named by joining the scanning name and the part name with a dot.
        /// </summary>
        public BeamScanning(ISessionInformation sessionInfo, string beamScanningObjectModelName, BeamType beamtype)
        {
            this.beamtype = beamtype;

            reducedAreaScanSettings = new ReducedAreaScanSettings(sessionInfo, beamScanningObjectModelName, beamtype);
            fullFrameSettings = new FullFrameSettings(sessionInfo, beamScanningObjectModelName, beamtype);
            beamSpotModeSettings = new BeamSpotModeSettings(sessionInfo, beamScanningObjectModelName);

            // Only Ion and Electron beams get line-mode settings; any other type leaves
            // BeamLineModeSettings null, so callers must check it.
            if (beamtype == BeamType.Ion || beamtype == BeamType.Electron)
            {
                beamLineModeSettings = SalLogger.Create<BeamLineModeSettings, IBeamLineModeSettings>(sessionInfo,
                    beamScanningObjectModelName);
            }
            else
            {
                beamLineModeSettings = null;
            }

            string beamScanModeName = string.Format("{0}.{1}", beamScanningObjectModelName, scanModeObjectModelName);
            beamScanMode = new BeamScanMode(sessionInfo, beamScanModeName);

            string dwellTimeModelName = String.Join(".", beamScanningObjectModelName, dwellTimeName);
            dwellTime = new DwellTime(sessionInfo, dwellTimeModelName);

            string frameTimeModelName = String.Join(".", beamScanningObjectModelName, FrameTimeName);

            frameTime = new FrameTime(sessionInfo, frameTimeModelName);

            string externalScanSyncEnabledModelName = String.Join(".", beamScanningObjectModelName,
                externalScanSyncEnabledName);
            externalScanSyncEnabled = new ExternalScanSyncEnabled(sessionInfo, externalScanSyncEnabledModelName);

            string scanSynchronizationModelName = String.Join(".", beamScanningObjectModelName,
                scanSynchronizationName);
            scanSynchronization = new ScanSynchronization(sessionInfo, scanSynchronizationModelName);

            string ubsCorrectionModelName = String.Join(".", beamScanningObjectModelName,
                UbsCorrectionName);
            ubsCorrection = new UbsCorrection(sessionInfo, scanSynchronizationModelName);

            // The scan strategy is fixed at construction, and its setter is private.
            BeamScanStrategy = new OfflineScanStrategy();
        }

        public Rendario.Applications.SAL.IScanMode ScanMode => beamScanMode;

        public Rendario.Applications.SAL.IReducedAreaScanSettings ReducedAreaScanSettings => reducedAreaScanSettings;
        public Rendario.Applications.SAL.IFullFrameSettings FullFrameSettings => fullFrameSettings;

        public IScanSynchronization ScanSynchronization => scanSynchronization;

        public IUbsCorrection UbsCorrection => ubsCorrection;

        public IBeamScanStrategy BeamScanStrategy { get; private set; }

        public IList<ScanResolution> Resolutions
        {
            get
            {
                try
                {
                    return DoGetResolutions();
                }
                catch (Exception e)
                {
                    var exception = new SALBeamsException("Cannot get scan resolutions", e);
                    SalLogger.LogException(exception, String.Empty);
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Returns the same list as Resolutions, with the same wrapping and logging of failures.
        /// </summary>
        public IList<ScanResolution> LiveImagingResolutions
        {
            get
            {
                try
                {
                    return DoGetResolutions();
                }
                catch (Exception e)
                {
                    var exception = new SALBeamsException("Cannot get scan resolutions", e);
                    SalLogger.LogException(exception, String.Empty);
                    throw exception;
                }
            }
        }


        private ScanRasterDefinition rasterDefinition = new ScanRasterDefinition(1.0, 0.5, 0.5, 768, 512, 8);

        public ScanRasterDefinition RasterDefinition
        {
            get { return rasterDefinition; }
            set { rasterDefinition = value; }
        }

        /// <summary>
        /// Linear search using Object.Equals, so a match depends on ScanResolution's equality
        /// rather than on reference identity.
        /// </summary>
        public bool SupportsScanResolution(ScanResolution scanResolution)
        {
            try
            {
                bool found = false;
                foreach (ScanResolution infoResolution in DoGetResolutions())
                {
                    if (Object.Equals(infoResolution, scanResolution))
                    {
                        found = true;
                        break;
                    }
                }

                return found;
            }
            catch (Exception exc)
            {
                var exception = new SALBeamsException("Cannot determine if scan resolution is supported", exc);
                SalLogger.LogException(exception, String.Empty);
                throw exception;
            }
        }

        /// <summary>
        /// Electron and Ion return the configured lists. Laser gets a new single entry of 2048 x
        /// 1152 on each call, and any other type gets a new empty list.
        /// </summary>
        private IList<ScanResolution> DoGetResolutions()
        {
            switch (beamtype)
            {
                case BeamType.Electron:

                    return
                        OffLineSalConfigurationSingleton.GetConfiguration().ElectronBeamResolutions;

                case BeamType.Ion:

                    return
                        OffLineSalConfigurationSingleton.GetConfiguration().IonBeamResolutions;

                case BeamType.Laser:
                    var laserBeamResolutions = new List<ScanResolution>();
                    laserBeamResolutions.Add(new ScanResolution(2048, 1152));
                    return laserBeamResolutions;
            }

            return new List<ScanResolution>();
        }

        public void RestartScan()
        {
        }

        /// <summary>
        /// This default is only checked when a new value is assigned, so it need not appear in
        /// Resolutions.
        /// </summary>
        private ScanResolution currentResolution = new ScanResolution(1024, 884);

        /// <summary>
        /// The setter checks the value against Resolutions, then raises ScanResolutionChanged only
        /// if the value differs. Setting the current value again is a no-op.
        /// </summary>
        public ScanResolution Resolution
        {
            get { return currentResolution; }
            set
            {
                if (!this.Resolutions.Contains(value))
                {
                    throw new System.ArgumentOutOfRangeException(
                        "Given resolution not in the acceptable list of resolutions.");
                }

                if (!currentResolution.Equals(value))
                {
                    currentResolution = value;
                    OnScanResolutionChanged(currentResolution);
                }
            }
        }

        public event System.EventHandler<ScanResolutionChangedEventArgs> ScanResolutionChanged;

        protected void OnScanResolutionChanged(ScanResolution newValue)
        {
            // Copying the delegate to a local first stops a handler removed between the null check
            // and the call from causing a null invocation.
            var scanResolutionChangedHandler = ScanResolutionChanged;

            if (scanResolutionChangedHandler != null)
            {
                scanResolutionChangedHandler(this, new ScanResolutionChangedEventArgs(newValue));
            }
        }

        public IDwellTime DwellTime => dwellTime;

        public IFrameTime FrameTime => frameTime;

        /// <summary>
        /// Replaces the dwell-time object itself, so DwellTime returns the new instance afterwards.
        /// </summary>
        public void SetDwellTime(DwellTime dwell)
        {
            dwellTime = dwell;
        }

        /// <summary>
        /// Builds a new read-only list on each access, holding 8 and 16.
        /// </summary>
        public IList<int> PlatformSupportedColorDepths =>
            new System.Collections.ObjectModel.ReadOnlyCollection<int>(new List<int>(new[] { 8, 16 }));


        private int colorDepth = 8;

        public int ColorDepth
        {
            get { return colorDepth; }
            set
            {
                // A depth of 12 throws, while 16 is accepted and stored.
                if (!this.PlatformSupportedColorDepths.Contains(value))
                {
                    throw new System.ArgumentOutOfRangeException(value + " not a platform supported color depth.");
                }

                colorDepth = value;
            }
        }

        public double ConvertImageUnit(ImageUnit inputUnit, ImageUnit outputUnit, ImageAxis Axis, double inputValue)
        {
            return 0.0;
        }

        public IExternalScanSyncEnabled ExternalScanSyncEnabled => externalScanSyncEnabled;

        public bool IsAvailable => true;
    }

    /// <summary>
    /// Creates its line-integration and interlacing objects with no session when it is constructed,
    /// and returns the same instances on each access.
    /// </summary>
    internal class OfflineScanStrategy : Rendario.Applications.SAL.IBeamScanStrategy
    {
        private ILineIntegration lineIntegration = new OfflineLineIntegration(null, "LineIntegration");
        private SAL.IScanInterlacing scanInterlacing = new OffLineScanInterlacing(null, "ScanInterlacing", "ScanInterlacingActualValue");

        public OfflineScanStrategy()
        {
        }

        public ILineIntegration LineIntegration => lineIntegration;

        public SAL.IScanInterlacing ScanInterlacing => scanInterlacing;
    }
}
