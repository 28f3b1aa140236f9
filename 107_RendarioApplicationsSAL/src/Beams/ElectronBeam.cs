/*
 * Models the electron beam on top of the shared Beam base. The constructor builds the
 * session-bound parts (tilt correction, beam current interface, lens mode control, source,
 * stigmator, mu-stigmator and scanning) under object-model names formed from the beam's own name.
 * The remaining controls are fixed instances created with a null session. Beam currents,
 * predefined voltages and the by-index expected current come from the ElectronBeamCurrents table
 * of the offline configuration singleton, which maps a high voltage to a list of currents indexed
 * by aperture. The other expected-current and expected-diameter overloads return a constant
 * 0.00001 whatever their arguments.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL.Beams
{
    internal class ElectronBeam : Beam, IElectronBeam
    {
        private const string beamIsOnObjectModelName = @"BeamIsOn";
        private const string lensModeControlObjectModelName = @"LensMode";
        private const string autoScanRotationName = @"AutoRotation";
        private const string crossOverZoomName = @"CrossOverZoom";
        private const string magnificationCorrectionIsOnObjectModelName = @"Instrument.Beams.ElectronBeam.MagnificationCorrectionIsOn";
        private const string sourceTiltName = @"SourceTilt";
        private const string sourceShiftName = @"SourceShift";

        // Landing Energy or Beam Deceleration Capability
        private const string landingEnergyName = @"BeamDeceleration.LandingEnergy";
        private const string stageBiasName = @"BeamDeceleration.StageBias";
        private const string beamDecelerationModeName = @"BeamDeceleration.ModeOn";

        // Beam Current
        private const string beamCurrentObjectModelName = @"BeamCurrent";

        // Stigmator
        private IElectronBeamStigmator stigmator;

        // Mu-Stigmator
        private const string muiStigmatorObjectModelName = @"MUIStigmator";
        private IMuiStigmator muiStigmator;

        // Tilt Correction
        private readonly ITiltCorrection tiltCorrection;

        private readonly IElectronBeamLensModeControl lensModeControl;

        private readonly BeamCurrentByCurrentInterface beamCurrentByCurrentInterface;
        /// <summary>
        /// The shutter and the beam, UC and metrology mode controls are offline implementations
        /// created with the beam and exposed unchanged through their properties.
        /// </summary>
        private readonly IShutter shutter = new ShutterControlOffline();


        private readonly IElectronBeamSource electronBeamSource;
        private readonly IBeamModeControl beamModeControl = new ElectronBeamModeControlOffline();
        private readonly IUCModeControl uCModeControl = new UCModeControlOffline();
        private readonly IMetrologyModeControl metrologyModeControl = new MetrologyModeControlOffline();

        private IBeamDecelerationEnabled beamDecelerationEnabled = new BeamDecelerationEnabled(null, "BeamDecelerationEnabled");
        private ILandingEnergy landingEnergy = new LandingEnergy(null, "LandingEnergy");
        /// <summary>
        /// Stage bias starts at 0 V with limits from 0 V to 3000 V.
        /// </summary>
        private IStageBias stageBias = new StageBias(null, "StageBias", new Voltage(0), new Limits<Voltage>(new Voltage(0), new Voltage(3000)));

        private IAutoScanRotation autoScanRotation = new AutoScanRotation(null, "AutoScanRotation");
        private IElectronBeamCrossOverZoom crossOverZoom = new ElectronBeamCrossOverZoom(null, "CrossOverZoom");
        
        /// <summary>
        /// Built through SalLogger.Create with a null session and the full object-model path,
        /// unlike the neighboring fields, which are constructed directly.
        /// </summary>
        private IMagnificationCorrectionIsOn magnificationCorrectionIsOn = SalLogger.Create<MagnificationCorrectionIsOn, IMagnificationCorrectionIsOn>(null, "Instrument.Beams.ElectronBeam.MagnificationCorrectionIsOn");

        private const double spotTolerance = 0.001;
        private const double spotStep = 1.0;

        private readonly IATubeOvercurrentProtectionIsActivated aTubeOvercurrentProtectionIsActivated = new ATubeOvercurrentProtectionIsActivated(null, "ATubeOvercurrentProtectionIsActivated");
        private const string aTubeOvercurrentProtectionIsActivatedObjectModelName = @"ATubeOvercurrentProtectionIsActivated";

        public ElectronBeam(ISessionInformation sessionInfo, IBeamSettings beamSettings, string beamObjectModelName)
            : base(sessionInfo, beamSettings, beamObjectModelName)
        {
            // The tilt correction and beam current interface receive the beam's own object-model
            // name, not a sub-name.
            this.tiltCorrection = SalLogger.Create<TiltCorrection, ITiltCorrection>(sessionInfo, beamObjectModelName);

            this.beamCurrentByCurrentInterface = new BeamCurrentByCurrentInterface(sessionInfo, beamObjectModelName);

            // The ElectronBeam is directly controlling the ElectronBeamLensModeControl object, so both objects have to be from the same sub class type.
            var lensModeControlFullObjectModelName = string.Format("{0}.{1}", beamObjectModelName, lensModeControlObjectModelName);
            this.lensModeControl = SalLogger.Create<ElectronBeamLensModeControl, IElectronBeamLensModeControl>(sessionInfo, lensModeControlFullObjectModelName);

            // The ElectronBeam is directly controlling the ElectronBeamSource object, so both objects have to be from the same sub class type.
            var electronBeamSourceFullObjectModelName = string.Join(".", beamObjectModelName, "Source");
            // string.Join gives the same dotted form as string.Format elsewhere: for
            // "Instrument.Beams.ElectronBeam" it yields "Instrument.Beams.ElectronBeam.Source".
            this.electronBeamSource = SalLogger.Create<ElectronBeamSource, IElectronBeamSource>(sessionInfo, electronBeamSourceFullObjectModelName);

            // Stigmator
            var fullStigmatorObjectModelName = string.Format("{0}.{1}", beamObjectModelName, Beam.stigmatorObjectModelName);
            this.stigmator = SalLogger.Create<ElectronBeamStigmator, IElectronBeamStigmator>(sessionInfo, fullStigmatorObjectModelName, "X", "Y");

            // Mu-Stigmator
            var fullObjectModelName = string.Format("{0}.{1}", beamObjectModelName, muiStigmatorObjectModelName);
            this.muiStigmator = SalLogger.Create<MuiStigmator, IMuiStigmator>(sessionInfo, fullObjectModelName, "X", "Y");

            // Beam Scanning
            var scanningObjectModelName = string.Format("{0}.{1}", beamObjectModelName, Beam.beamScanningObjectModelName);
            // beamScanning is inherited from Beam; it is created here bound to BeamType.ELECTRON.
            this.beamScanning = SalLogger.Create<BeamScanning, IBeamScanning>(sessionInfo, scanningObjectModelName, BeamType.ELECTRON);

            // Beam deceleration starts disabled on each new electron beam.
            this.beamDecelerationEnabled.TargetValue = false;
        }

        public override IList<Current> GetBeamCurrents()
        {
            // Passes -1 V; unless the table has a -1 key, DoGetBeamCurrents falls back to the
            // currents of the first entry it enumerates.
            return GetBeamCurrents(new Voltage(-1));
        }

        public override IList<Current> GetBeamCurrents(Voltage highVoltage)
        {
            try
            {
                return DoGetBeamCurrents(highVoltage);
            }
            catch (System.Exception exception)
            {
                // Any failure is wrapped, logged through SalLogger.LogException and rethrown, so
                // callers see SALBeamsException with the cause as its inner exception.
                SALBeamsException salException = new SALBeamsException("Cannot get ion beam currents", exception);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }

        public override IMuiStigmator MuiStigmator { get { return this.muiStigmator; } }

        public override IBeamSource Source { get { return this.electronBeamSource; } }

        public override IList<Voltage> PredefinedVoltages
        {
            get
            {
                // The array is sized to the key count and filled by CopyTo, so voltages follow the
                // table's key enumeration order; an empty table gives an empty list.
                double[] voltages = new double[OffLineSalConfigurationSingleton.GetConfiguration().ElectronBeamCurrents.Keys.Count];
                OffLineSalConfigurationSingleton.GetConfiguration().ElectronBeamCurrents.Keys.CopyTo(voltages, 0);
                return voltages.Select(voltage => new Voltage(voltage)).ToList();
            }
        }

        public ITiltCorrection TiltCorrection { get { return this.tiltCorrection; } }

        public IElectronBeamLensModeControl LensModeControl { get { return this.lensModeControl; } }

        public IShutter Shutter { get { return this.shutter; } }

        public override Current GetExpectedBeamCurrent(Length apertureDiameter)
        {
            return new Current(0.00001);
        }

        public override Current GetExpectedBeamCurrent(Voltage highVoltage, double spot, Length apertureDiameter)
        {
            return new Current(0.00001);
        }

        public override Length GetExpectedBeamDiameter(Voltage voltage, double spot, Length apertureDiameter)
        {
            return new Length(0.00001);
        }

        /// <summary>
        /// Looks up the currents for the high voltage's target value by exact double match. For
        /// example, a target of 30000 with currents [1e-9, 2e-9] and index 1 gives 2e-9, while a
        /// voltage missing from the table or an index at or past the count gives 0.00001.
        /// </summary>
        public override Current GetExpectedBeamCurrentByIndex(int apertureIndex)
        {
            Voltage voltage = this.HighVoltage.TargetValue;
            if (OffLineSalConfigurationSingleton.GetConfiguration().ElectronBeamCurrents.ContainsKey((double)voltage))
            {
                List<double> currents = OffLineSalConfigurationSingleton.GetConfiguration().ElectronBeamCurrents[(double)voltage];
                if (apertureIndex < currents.Count)
                {
                    return new Current(currents[apertureIndex]);
                }
            }
            return new Current(0.00001);

        }

        private IList<Current> DoGetBeamCurrents(Voltage highVoltage)
        {
            // With an exact key match, that voltage's currents are returned. Otherwise the loop
            // returns on its first pass, giving the list of whichever key enumerates first: with
            // keys 5000 and 30000, a request for 10000 gets the currents of 5000 if it comes
            // first. Only an empty table reaches the empty list at the end.
            if (OffLineSalConfigurationSingleton.GetConfiguration().ElectronBeamCurrents.ContainsKey((double)highVoltage))
            {
                return OffLineSalConfigurationSingleton.GetConfiguration().ElectronBeamCurrents[(double)highVoltage].Select(current => new Current(current)).ToList();
            }
            else
            {
                if (OffLineSalConfigurationSingleton.GetConfiguration().ElectronBeamCurrents.Count > 0)
                {
                    foreach (double voltage in OffLineSalConfigurationSingleton.GetConfiguration().ElectronBeamCurrents.Keys)
                    {
                        return OffLineSalConfigurationSingleton.GetConfiguration().ElectronBeamCurrents[voltage].Select(current => new Current(current)).ToList();
                    }
                }
            }
            return new List<Current>();
        }

        public IBeamDecelerationEnabled BeamDecelerationEnabled { get { return this.beamDecelerationEnabled; } }

        public ILandingEnergy LandingEnergy { get { return this.landingEnergy; } }

        public IStageBias StageBias { get { return this.stageBias; } }

        /// <summary>
        /// Reflects the offline configuration's HasElectronBeamDeceleration flag rather than any
        /// state of this beam.
        /// </summary>
        public bool IsAvailable { get { return OffLineSalConfigurationSingleton.GetConfiguration().HasElectronBeamDeceleration; } }

        public IAutoScanRotation AutoScanRotation { get { return this.autoScanRotation; } }

        public IElectronBeamCrossOverZoom CrossOverZoom { get { return this.crossOverZoom; } }

        public IMagnificationCorrectionIsOn MagnificationCorrectionIsOn { get { return this.magnificationCorrectionIsOn; } }

        public IBeamModeControl BeamModeControl { get { return this.beamModeControl; } }

        public IUCModeControl UCModeControl { get { return this.uCModeControl; } }

        public IMetrologyModeControl MetrologyModeControl { get { return this.metrologyModeControl; } }

        public IATubeOvercurrentProtectionIsActivated ATubeOvercurrentProtectionIsActivated { get { return this.aTubeOvercurrentProtectionIsActivated; } }

        public override Current GetExpectedBeamCurrent(Voltage voltage, double spot, int apertureIndex)
        {
            return new Current(0.00001);
        }

        public override Length GetExpectedBeamDiameter(Voltage voltage, double spot, int apertureIndex)
        {
            return new Length(0.00001);
        }
    }
}
