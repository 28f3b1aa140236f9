/*
 * Wraps an electron beam's object model. The constructor builds one controller per sub-device from
 * the beam's object-model name (lens mode, source, stigmators, beam deceleration, shutter and
 * others), and properties expose each one. If the object model reports no electron beam,
 * construction stops with an exception. Current handling relies on the object model's
 * expected-current estimate: listing currents walks the spot's logical range in whole steps, and
 * setting a current walks the same range to pick the spot whose estimate is closest, then writes
 * that spot. Beam-deceleration availability is probed once and then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL;
using Rendario.Common.Quantities;
using System.Collections.ObjectModel;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// The electron-specific beam: it adds lens-mode, beam-mode, deceleration and shutter
    /// controllers to the shared beam behaviour and supplies the electron current and diameter
    /// estimates.
    /// </summary>
    class ElectronBeam : Beam, IElectronBeam
    {
        /// <summary>
        /// Eleven fixed values from 1000 to 30000, returned as PredefinedVoltages. The list is
        /// static, so every electron beam reports the same set.
        /// </summary>
        private static readonly IList<Voltage> voltages = new List<Voltage>
                                                  {
                                                      new Voltage(1000),
                                                      new Voltage(2000),
                                                      new Voltage(3000),
                                                      new Voltage(5000),
                                                      new Voltage(10000),
                                                      new Voltage(12500),
                                                      new Voltage(15000),
                                                      new Voltage(18000),
                                                      new Voltage(20000),
                                                      new Voltage(25000),
                                                      new Voltage(30000)
                                                  };
        /// <summary>
        /// Increment used by both spot scans: with logical limits 1 and 5 the scans visit 1, 2, 3,
        /// 4 and 5.
        /// </summary>
        private const double spotStep = 1.0;
        /// <summary>
        /// Names from here to stageBias, beamDecelerationModeName and the mode and protection names
        /// are relative. The constructor prefixes them with the beam's object-model name and a dot,
        /// so LensMode becomes &lt;beam&gt;.LensMode.
        /// </summary>
        private const string lensModeControlObjectModelName = "LensMode";
        private const string autoScanRotationName = "AutoRotation";
        private const string crossOverZoomName = "CrossOverZoom";
        /// <summary>
        /// Used as a complete object-model path without the beam-name prefix, unlike the relative
        /// names around it.
        /// </summary>
        private const string magnificationCorrectionIsOnObjectModelName = "Instrument.Beams.ElectronBeam.MagnificationCorrectionIsOn";
        private const string landingEnergyName = "BeamDeceleration.LandingEnergy";
        private const string stageBiasName = "BeamDeceleration.StageBias";        
        private const string beamDecelerationModeName = "BeamDeceleration.ModeOn";
        private const string electronBeamModeControlObjectModelName = "BeamMode";
        private const string metrologyModeObjectModelName = "MetrologyMode";
        private const string aTubeOvercurrentProtectionIsActivatedObjectModelName = "ATubeOvercurrentProtectionIsActivated";
        /// <summary>
        /// Absolute shutter path tried first; the options path on the next line is the fallback.
        /// </summary>
        private const string shutterObjectModelName = "Instrument.RetractableDevices.Shutter";
        private const string shutterOptObjectModelName = "Instrument.Options.EColumnShutter";

        /// <summary>
        /// Added to the upper spot limit so that a scan still reaches the maximum when stepping
        /// lands a hair above it.
        /// </summary>
        private const double spotTolerance = 0.001;
        private readonly OMObjectElectronBeam objectModelElectronBeam;
        private readonly ITiltCorrection tiltCorrection;
        private readonly IElectronBeamLensModeControl lensModeControl;
        private readonly IElectronBeamCrossOverZoom crossOverZoom;
        private readonly IMagnificationCorrectionIsOn magnificationCorrectionIsOn;
        private readonly IElectronBeamSource electronBeamSource;
        private readonly IElectronBeamStigmator stigmator;
        private readonly IMuiStigmator muiStigmator;
        private readonly BeamCurrentByCurrentInterface beamCurrentByCurrentInterface;
        private readonly IAutoScanRotation autoScanRotation;
        private readonly ILandingEnergy landingEnergy;
        private readonly IStageBias stageBias;
        private readonly IBeamDecelerationEnabled beamDecelerationMode;
        private readonly IATubeOvercurrentProtectionIsActivated aTubeOvercurrentProtectionIsActivated;
        private readonly IBeamModeControl beamModeControl;
        private readonly IUCModeControl uCModeControl;
        private readonly IMetrologyModeControl metrologyModeControl;
        private readonly IShutter shutter;

        /// <summary>
        /// Cached result of the beam-deceleration probe in IsAvailable; null means it has not been
        /// probed yet.
        /// </summary>
        private bool? hasBeamDeceleration;

        /// <summary>
        /// Builds every sub-controller eagerly after the base constructor has run. Only the tilt
        /// correction exists before the electron-beam check can throw SALBeamsException.
        /// </summary>
        public ElectronBeam(ISessionInformation sessionInfo, IBeamSettings beamSettings, string beamObjectModelName)
            : base(sessionInfo, beamSettings, beamObjectModelName)
        {
            tiltCorrection = SalLogger.Create<TiltCorrection, ITiltCorrection>(sessionInfo, beamObjectModelName);
            objectModelElectronBeam = new OMObjectElectronBeam(sessionInfo, beamObjectModelName);
            if (!objectModelElectronBeam.IsAvailable)
            {
                throw new SALBeamsException("No Electron Beam");
            }
            beamCurrentByCurrentInterface = new BeamCurrentByCurrentInterface(sessionInfo, beamObjectModelName);
            var objectModelScanningName = string.Format("{0}.{1}", beamObjectModelName, beamScanningObjectModelName);
            Scanning = SalLogger.Create<BeamScanningElectron, IBeamScanning>(sessionInfo, objectModelScanningName);

            var objectModelLensModeName = string.Format("{0}.{1}", beamObjectModelName, lensModeControlObjectModelName);
            lensModeControl = SalLogger.Create<ElectronBeamLensModeControl, IElectronBeamLensModeControl>(sessionInfo, objectModelLensModeName);

            // Joined with a dot, so the source lives at <beam>.Source.
            var objectModelBeamSourceName = string.Join(".", new[] {beamObjectModelName, "Source"});
            electronBeamSource = SalLogger.Create<ElectronBeamSource, IElectronBeamSource>(sessionInfo, objectModelBeamSourceName);

            var objectModelAutoScanRotationName = string.Format("{0}.{1}", beamObjectModelName, autoScanRotationName);
            autoScanRotation = new AutoScanRotation(sessionInfo, objectModelAutoScanRotationName);

            var objectModelCrossOverZoomName = string.Format("{0}.{1}", beamObjectModelName, crossOverZoomName);
            crossOverZoom = new ElectronBeamCrossOverZoom(sessionInfo, objectModelCrossOverZoomName);

            magnificationCorrectionIsOn = SalLogger.Create<MagnificationCorrectionIsOn, IMagnificationCorrectionIsOn>(sessionInfo, magnificationCorrectionIsOnObjectModelName);

            var objectModelLandingEnergyName = string.Format("{0}.{1}", beamObjectModelName, landingEnergyName);
            landingEnergy = new LandingEnergy(sessionInfo, objectModelLandingEnergyName);

            var objectModelStageBiasName = string.Format("{0}.{1}", beamObjectModelName, stageBiasName);
            stageBias = new StageBias(sessionInfo, objectModelStageBiasName);

            var objectModelBeamDeceleration = string.Format("{0}.{1}", beamObjectModelName, beamDecelerationModeName);
            beamDecelerationMode = new BeamDecelerationEnabled(sessionInfo, objectModelBeamDeceleration);

            var objectModelATubeOvercurrentProtectionIsActivated = string.Format("{0}.{1}", beamObjectModelName, aTubeOvercurrentProtectionIsActivatedObjectModelName);
            aTubeOvercurrentProtectionIsActivated = new ATubeOvercurrentProtectionIsActivated(sessionInfo, objectModelATubeOvercurrentProtectionIsActivated);

            var objectModelStigmatorName = string.Format("{0}.{1}", beamObjectModelName, stigmatorObjectModelName);
            stigmator = SalLogger.Create<ElectronBeamStigmator, IElectronBeamStigmator>(sessionInfo, objectModelStigmatorName, "X", "Y");

            var objectModelMuiStigmatorName = string.Format("{0}.{1}", beamObjectModelName, muiStigmatorObjectModelName);
            muiStigmator = SalLogger.Create<MuiStigmator, IMuiStigmator>(sessionInfo, objectModelMuiStigmatorName, "X", "Y");

            // The factory returns the first available mode-control implementation, or a
            // placeholder that reports unavailable.
            beamModeControl = ElectronBeamModeControlFactory.Create(sessionInfo, beamObjectModelName);

            var objectModelBeamModeControl = string.Format("{0}.{1}", beamObjectModelName, electronBeamModeControlObjectModelName);   
            // Receives this beam while the constructor is still running, so metrologyModeControl
            // and shutter are not yet assigned when it gets the reference.
            uCModeControl = SalLogger.Create<UCModeControl, IUCModeControl>(sessionInfo, objectModelBeamModeControl, this);

            var objectModelString = string.Format("{0}.{1}", beamObjectModelName, metrologyModeObjectModelName);
            metrologyModeControl = SalLogger.Create<MetrologyModeControl, IMetrologyModeControl>(sessionInfo, objectModelString);

            // If the retractable-devices shutter reports unavailable, the options path replaces
            // it. That second instance is kept whether or not it is available.
            shutter = SalLogger.Create<Shutter, IShutter>(sessionInfo, shutterObjectModelName);            
            if (!shutter.IsAvailable)
            {
                shutter = SalLogger.Create<Shutter, IShutter>(sessionInfo, shutterOptObjectModelName);
            }
        }

        public override IStigmator Stigmator
        {
            get { return stigmator; }
        }

        public override IMuiStigmator MuiStigmator
        {
            get { return muiStigmator; }
        }

        public IAutoScanRotation AutoScanRotation
        {
            get { return autoScanRotation; }
        }

        public IATubeOvercurrentProtectionIsActivated ATubeOvercurrentProtectionIsActivated
        {
            get { return aTubeOvercurrentProtectionIsActivated; }
        }

        #region IBeam Members

        /// <summary>
        /// -1 acts as a marker: DoGetBeamCurrents replaces any negative voltage with the current
        /// high-voltage target.
        /// </summary>
        public override IList<Current> GetBeamCurrents()
        {
            return GetBeamCurrents(new Voltage(-1));
        }

        /// <summary>
        /// Any failure in the scan is wrapped in SALBeamsException, logged and rethrown, so callers
        /// only see that type.
        /// </summary>
        public override IList<Current> GetBeamCurrents(Voltage highVoltage)
        {
            try
            {
                return DoGetBeamCurrents(highVoltage);
            }
            catch (Exception ex)
            {
                var ne = new SALBeamsException("Cannot get electron beam currents", ex);
                SalLogger.LogException(ne);
                throw ne;
            }
        }

        public override IBeamSource Source
        {
            get { return electronBeamSource; }
        }

        public override IList<Voltage> PredefinedVoltages
        {
            get { return voltages; }
        }

        public ITiltCorrection TiltCorrection
        {
            get { return tiltCorrection; }
        }

        public IElectronBeamLensModeControl LensModeControl
        {
            get { return lensModeControl; }
        }

        public IElectronBeamCrossOverZoom CrossOverZoom
        {
            get { return crossOverZoom; }
        }

        public IMagnificationCorrectionIsOn MagnificationCorrectionIsOn
        {
            get { return magnificationCorrectionIsOn; }
        }

        public IBeamModeControl BeamModeControl
        {
            get { return beamModeControl; }
        }

        public IUCModeControl UCModeControl
        {
            get { return uCModeControl; }
        }

        public IMetrologyModeControl MetrologyModeControl
        {
            get { return metrologyModeControl; }
        }

        public IShutter Shutter
        {
            get { return shutter; }
        }

        /// <summary>
        /// Direct pass-throughs to the object model with an explicit aperture diameter; the
        /// index-based overloads further down look the diameter up first.
        /// </summary>
        public override Current GetExpectedBeamCurrent(Rendario.Common.Quantities.Length apertureDiameter)
        {
            return objectModelElectronBeam.GetExpectedBeamCurrent(apertureDiameter);
        }

        public override Current GetExpectedBeamCurrent(Rendario.Common.Quantities.Voltage highVoltage, double spot, Rendario.Common.Quantities.Length apertureDiameter)
        {
            return objectModelElectronBeam.GetExpectedBeamCurrent(highVoltage, spot, apertureDiameter);
        }

        public override Length GetExpectedBeamDiameter(Voltage voltage, double spot, Length apertureDiameter)
        {
            return objectModelElectronBeam.GetExpectedBeamDiameter(voltage, spot, apertureDiameter);
        }

        /// <summary>
        /// Sets the current indirectly by writing the nearest achievable spot to beamSpot; the
        /// matching current found alongside it is discarded. Only COM failures are wrapped here,
        /// and the SALBeamsException from the spot search passes through unchanged.
        /// </summary>
        protected override void DoSetBeamCurrent(Current beamCurrent)
        {
            try
            {
                double realCurrent, closestSpot;
                FindBeamCurrentWithSpot(beamCurrent, out realCurrent, out closestSpot);
                beamSpot.TargetValue = closestSpot;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new SALBeamsException("Cannot set beam current", e);
            }
        }
        #endregion

        /// <summary>
        /// Lists the distinct expected currents for the selected aperture at the given voltage, one
        /// per spot step, in spot order.
        /// </summary>
        private IList<Current> DoGetBeamCurrents(Voltage highVoltage)
        {
            var result = new List<Current>();
            if (highVoltage < 0)
            {
                highVoltage = HighVoltage.TargetValue;
            }

            // With no aperture selected (negative index), the estimate is requested with a zero
            // diameter.
            Length apertureDiameter = new Length(0);
            // The aperture comes from the current selection, not from an argument. This path uses
            // GetApertureByIndexInternal, while the index-based overloads use GetApertureByIndex.
            int index = this.apertures.CurrentSelectedApertureIndex;
            if (index >= 0)
            {
                apertureDiameter = this.apertures.GetApertureByIndexInternal(index).InitialDiameter;
            }

            // The logical limits bound the scan. A fractional minimum such as 1.5 makes it visit
            // 1.5, 2.5 and so on, never the whole numbers.
            var spotLimits = beamSpot.LogicalLimits;
            double fromSpot = spotLimits.Min;
            double toSpot = spotLimits.Max + spotTolerance;
            for (var spotIndex = fromSpot; spotIndex <= toSpot; spotIndex += spotStep)
            {
                Current current = GetExpectedBeamCurrent(highVoltage, spotIndex, apertureDiameter);
                // Values equal to an earlier one are skipped, so if spots 1, 2 and 3 give a, b and
                // b, the result is a, b.
                if (result.Contains(current))
                {
                    continue;
                }

                result.Add(current);
            }
            // Returned as a read-only wrapper so callers cannot change the list.
            return new ReadOnlyCollection<Current>(result);
        }

        /// <summary>
        /// Scans the same spot range as DoGetBeamCurrents and returns, through the out parameters,
        /// the spot whose expected current is nearest the request, together with that current.
        /// </summary>
        private void FindBeamCurrentWithSpot(Current beamCurrent, out double closestCurrent, out double closestSpot)
        {
            // Always uses the high-voltage target; unlike the listing scan, no voltage can be
            // passed in.
            Voltage highVoltage = HighVoltage.TargetValue;
            var spotLimits = beamSpot.LogicalLimits;
            double fromSpot = spotLimits.Min;
            double toSpot = spotLimits.Max + spotTolerance;

            double distance = double.MaxValue;
            closestSpot = double.NaN;
            closestCurrent = double.NaN;
            Length apertureDiameter = new Length(0);
            int index = this.apertures.CurrentSelectedApertureIndex;
            if (index >= 0)
            {
                apertureDiameter = this.apertures.GetApertureByIndexInternal(index).InitialDiameter;
            }

            for (double spotIndex = fromSpot; spotIndex <= toSpot; spotIndex += spotStep)
            {
                Current current = GetExpectedBeamCurrent(highVoltage, spotIndex, apertureDiameter);
                double currentDistance = Math.Abs(current - beamCurrent);

                // Only a strictly smaller distance replaces the best so far, so on a tie the lower
                // spot wins. Asking for 50 when spots 1, 2 and 3 give 20, 45 and 55 yields
                // distances 30, 5 and 5, and spot 2 is chosen.
                if (currentDistance >= distance)
                {
                    continue;
                }

                closestCurrent = current;
                closestSpot = spotIndex;
                distance = currentDistance;
            }
            // A distance still at its start value means no spot produced a smaller one, for
            // example when the spot range is empty.
            if (distance >= double.MaxValue)
            {
                throw new SALBeamsException("Cannot determine beam spot");
            }
        }

        /// <summary>
        /// Reports whether the beam-deceleration mode can be read, not whether the beam itself
        /// exists.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                // Probed only on the first read; every later read returns the cached answer, even
                // if the object model changes afterward.
                if (hasBeamDeceleration == null)
                {
                    try
                    {
                        // try accessing the mode target value to determine if beam deceleration is available
                        var deceleration = beamDecelerationMode.TargetValue;
                        // Reaching this line means the read did not throw. Any exception from the
                        // read counts as no beam deceleration.
                        hasBeamDeceleration = true;
                    }
                    catch (Exception)
                    {
                        hasBeamDeceleration = false;
                    }
                }
                return hasBeamDeceleration.Value;
            }
        }

        public IBeamDecelerationEnabled BeamDecelerationEnabled
        {
            get { return beamDecelerationMode; }
        }

        public ILandingEnergy LandingEnergy
        {
            get { return landingEnergy; }
        }

        public IStageBias StageBias
        {
            get { return stageBias; }
        }
              
        /// <summary>
        /// Looks up the aperture by index and passes its initial diameter as a plain double. If
        /// there are no apertures at all, 0 is passed.
        /// </summary>
        public override Current GetExpectedBeamCurrent(Voltage voltage, double spot, int apertureIndex)
        {
            double lensCurrentScaleFactor = 0;
            if (this.apertures.Count > 0)
            {
                lensCurrentScaleFactor = (double)this.apertures.GetApertureByIndex(apertureIndex).InitialDiameter;
            }
            return objectModelElectronBeam.GetExpectedBeamCurrent(voltage, spot, lensCurrentScaleFactor);
        }

        /// <summary>
        /// Same lookup as the overload above, but the diameter stays a Length.
        /// </summary>
        public override Length GetExpectedBeamDiameter(Voltage voltage, double spot, int apertureIndex)
        {
            Length apertureDiameter = new Length(0);
            if (this.apertures.Count > 0)
            {
                apertureDiameter = this.apertures.GetApertureByIndex(apertureIndex).InitialDiameter;
            }
            return objectModelElectronBeam.GetExpectedBeamDiameter(voltage, spot, apertureDiameter);
        }

        /// <summary>
        /// Only the aperture's diameter reaches the object model here, or 0 when there are no
        /// apertures.
        /// </summary>
        public override Current GetExpectedBeamCurrent(int apertureIndex)
        {
            double lensCurrentScaleFactor = 0;
            if (this.apertures.Count > 0)
            {
                lensCurrentScaleFactor = (double)this.apertures.GetApertureByIndex(apertureIndex).InitialDiameter;
            }
            return objectModelElectronBeam.GetExpectedBeamCurrent(lensCurrentScaleFactor);
        }
    }
}
