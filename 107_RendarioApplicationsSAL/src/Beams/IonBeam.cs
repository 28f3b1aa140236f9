/*
 * Models the ion beam on top of Beam: the constructor creates the source, tilt correction, focus
 * stabilization, scanning, MUI stigmator and fast-mill components under dotted names derived from
 * the beam name. Beam currents and predefined voltages come from the offline configuration's
 * IonBeamCurrents map, keyed by high voltage with one current per aperture index. GetApertureIndex
 * compares a requested current with each aperture's configured current at a voltage, and the
 * remaining expected-current and diameter methods return fixed values.
 */
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure = Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class IonBeam : Beam, IIonBeam
    {
        #region Private fields
        private const string beamIsOnObjectModelName = "BeamIsOn";
        private const string beamCurrentObjectModelName = "BeamCurrent";
        private const string muiStigmatorObjectModelName = "MUIStigmator";

        readonly private IIonBeamSource ionBeamSource;
        readonly private IIonTiltCorrection tiltCorrection;

        readonly private IMuiStigmator muiStigmator;
        readonly private IIonFastMillMode fastMillMode;
        readonly private IFocusStabilizationEnabled focusStabilizationEnabled;
        #endregion

        #region Constructor
        public IonBeam(Infrastructure.ISessionInformation sessionInfo, Infrastructure.IBeamSettings beamSettings, string beamObjectModelName)
            : base(sessionInfo, beamSettings, beamObjectModelName)
        {
            // With beam name "Ion" this yields "Ion.Source"; the tilt correction below gets the
            // beam name itself.
            string sourceBeamObjectModelName = String.Join(".", beamObjectModelName, "Source");
            ionBeamSource = SalLogger.Create<IonBeamSource, IIonBeamSource>(sessionInfo, sourceBeamObjectModelName);

            tiltCorrection = SalLogger.Create<TiltCorrection, IIonTiltCorrection>(sessionInfo, beamObjectModelName);

            focusStabilizationEnabled = SalLogger.Create<FocusStabilizationEnabled, IFocusStabilizationEnabled>(sessionInfo, beamObjectModelName + ".FocusStabilizationEnabled");

            string scanningComponentName = string.Format("{0}.{1}", beamObjectModelName, beamScanningObjectModelName);
            // beamScanning is not declared in this class, so it is the field inherited from Beam.
            beamScanning = SalLogger.Create<BeamScanning, IBeamScanning>(sessionInfo, scanningComponentName, BeamType.Ion);

            string muiStigmatorComponentName = string.Format("{0}.{1}", beamObjectModelName, muiStigmatorObjectModelName);
            // The stigmator is created with "X" and "Y" passed alongside its name.
            muiStigmator = SalLogger.Create<MuiStigmator, IMuiStigmator>(sessionInfo, muiStigmatorComponentName, "X", "Y");

            // The same local variable is reused to hold the "<beam>.FastMillMode" name.
            muiStigmatorComponentName = string.Format("{0}.{1}", beamObjectModelName, "FastMillMode");
            fastMillMode = SalLogger.Create<IonFastMillMode, IIonFastMillMode>(sessionInfo, muiStigmatorComponentName);
        }
        #endregion

        #region Methods
        public override IList<Current> GetBeamCurrents()
        {
            // A -1 V key is looked up, so unless the configuration holds such a key the first
            // configured voltage's list is returned.
            return GetBeamCurrents(new Voltage(-1));
        }

        public override IList<Current> GetBeamCurrents(Voltage highVoltage)
        {
            // Failures are logged wrapped in SALBeamsException and the wrapper is rethrown.
            try
            {
                return DoGetBeamCurrents(highVoltage);
            }
            catch (Exception ex)
            {
                SALBeamsException nEx = new SALBeamsException("Cannot get ion beam currents", ex);
                SalLogger.LogException(nEx, "");
                throw nEx;
            }
        }

        public override Current GetExpectedBeamCurrent(Voltage highVoltage, double spot, Length apertureDiameter)
        {
            // Spot is ignored; the overload it calls returns a fixed current.
            return GetExpectedBeamCurrent(apertureDiameter, highVoltage);
        }
        #endregion

        #region Properties
        public override IMuiStigmator MuiStigmator
        {
            get { return muiStigmator; }
        }

        public override IBeamSource Source
        {
            get { return ionBeamSource; }
        }

        public override IList<Voltage> PredefinedVoltages
        {
            get
            {
                // Voltages are listed in the order the map enumerates its keys.
                double[] values = new double[Infrastructure.OffLineSalConfigurationSingleton.GetConfiguration().IonBeamCurrents.Keys.Count];
                Infrastructure.OffLineSalConfigurationSingleton.GetConfiguration().IonBeamCurrents.Keys.CopyTo(values, 0);
                return values.Select((voltage) => { return new Voltage(voltage); }).ToList();
            }
        }

        /// <summary>
        /// Fixed current for any aperture diameter; the two-argument overload below does the same.
        /// </summary>
        public override Current GetExpectedBeamCurrent(Length apertureDiameter)
        {
            return new Current(0.00001);
        }

        public Current GetExpectedBeamCurrent(Length apertureDiameter, Voltage highVoltage)
        {
            return new Current(0.00001);
        }

        public int GetApertureIndex(Current beamCurrent, Voltage voltage)
        {
            // Zero or negative currents throw before any aperture is examined.
            if ((double)beamCurrent <= 0)
            {
                throw new ArgumentOutOfRangeException(String.Format("Invalid beam current of '{0}'", beamCurrent.ToString()));
            }

            int index = -1;
            double minDelta = double.MaxValue;
            // Nearest-current search over available apertures; strict < keeps the lowest index on
            // ties, and -1 comes back if none is available. Example: configured currents 1, 10 and
            // 100 nA with a request of 12 nA give deltas 11, 2 and 88, so index 1 is chosen.
            for (int i = 0; i < Apertures.Count; i++)
            {
                Current current = GetExpectedBeamCurrentByIndex(i, voltage);
                double delta = Math.Abs((double)(beamCurrent - current));

                //used with apertures which currents are close to each other
                if (delta < minDelta && Apertures.GetApertureAvailabilityByIndex(i))
                {
                    index = i;
                    minDelta = delta;
                }
            }

            return index;
        }

        public IColumnControl ColumnControl { get; }
        #endregion

        private Current GetExpectedBeamCurrentByIndex(int apertureIndex, Voltage highVoltage)
        {
            // The voltage must match a key exactly as a double; a missing voltage or an index past
            // the end of that list yields the fixed 0.00001 fallback.
            if (Infrastructure.OffLineSalConfigurationSingleton.GetConfiguration().IonBeamCurrents.ContainsKey((double)highVoltage))
            {
                var configBeamCurrents = Infrastructure.OffLineSalConfigurationSingleton.GetConfiguration().IonBeamCurrents[(double)highVoltage];
                if (apertureIndex < configBeamCurrents.Count)
                {
                    return new Current(configBeamCurrents[apertureIndex]);
                }
            }

            return new Current(0.00001);
        }

        public override Current GetExpectedBeamCurrentByIndex(int apertureIndex)
        {
            // Uses the high voltage's TargetValue, not a measured value.
            return GetExpectedBeamCurrentByIndex(apertureIndex, HighVoltage.TargetValue);
        }

        public override Length GetExpectedBeamDiameter(Voltage voltage, double spot, Length apertureDiameter)
        {
            return new Length(0.00001);
        }

        private IList<Current> DoGetBeamCurrents(Voltage highVoltage)
        {
            // An exact key match returns that voltage's currents; otherwise the first key the map
            // enumerates supplies the list, and an empty map gives an empty list.
            if (Infrastructure.OffLineSalConfigurationSingleton.GetConfiguration().IonBeamCurrents.ContainsKey((double)highVoltage))
            {
                return Infrastructure.OffLineSalConfigurationSingleton.GetConfiguration().IonBeamCurrents[(double)highVoltage].Select((current) => { return new Current(current); }).ToList();
            }
            else
            {
                if (Infrastructure.OffLineSalConfigurationSingleton.GetConfiguration().IonBeamCurrents.Count > 0)
                {
                    // The return inside the loop means only the first key is ever used.
                    foreach (double key in Infrastructure.OffLineSalConfigurationSingleton.GetConfiguration().IonBeamCurrents.Keys)
                    {
                        return Infrastructure.OffLineSalConfigurationSingleton.GetConfiguration().IonBeamCurrents[key].Select((current) => { return new Current(current); }).ToList();
                    }
                }
            }

            return new List<Current>();
        }

        public IIonTiltCorrection TiltCorrection { get { return tiltCorrection; } }
        
        public IFocusStabilizationEnabled FocusStabilizationEnabled { get { return focusStabilizationEnabled; } }
        
        public IIonFastMillMode FastMillMode { get { return fastMillMode; } }

        public override Current GetExpectedBeamCurrent(Voltage voltage, double spot, int apertureIndex)
        {
            // These overloads return the same constants whatever voltage, spot or aperture index
            // is given.
            return new Current(0.000010);
        }

        public override Length GetExpectedBeamDiameter(Voltage voltage, double spot, int apertureIndex)
        {
            return new Length(0.000010);
        }
    }
}
