/*
 * Compares SEM configurations. The SEM type and X-ray detector must match ignoring case, with the
 * passed SEM type first mapped through DeviceNameMangler. Beam voltages may differ by up to a
 * relative allowance.
 */
using System;
using Rendario.Applications.NanoMineral.BasicTypes.Hardware;
using Nano.Utils.Common.MathHelpers;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public static class SemConfigurationExtensions
    {
        /// <summary>
        ///     The allowed relative difference between two voltages we are willing to call identical
        /// </summary>
        public const double AllowedBeamVoltageDivergence = 0.1 / 15.0;

        /// <summary>
        ///     Are the two configurations identical?  BeamVoltage is given some leeway
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="otherConfiguration"></param>
        /// <returns></returns>
        public static bool IsIdenticalTo(this ISemConfiguration configuration, ISemConfiguration otherConfiguration)
        {
            // Also covers both arguments being null, which count as identical.
            if (ReferenceEquals(configuration, otherConfiguration))
                return true;

            if (configuration == null)
                return false;

            if (otherConfiguration == null)
                return false;

            // All three checks run before their results are combined. The allowance comes from
            // this configuration's voltage, so swapping arguments can change the result near the
            // limit: 15 kV against 15.1 kV allows 0.1 kV one way and about 0.1007 kV the other.
            var beamVoltageEquals = configuration.BeamVoltageAlmostEquals(otherConfiguration.BeamVoltageKV);
            var xrayDetectorEquals = configuration.XrayDetectorEquals(otherConfiguration.XrayDetector);
            var semTypeEquals = configuration.SemTypeEquals(otherConfiguration.SemType);

            return beamVoltageEquals
                   && semTypeEquals
                   && xrayDetectorEquals;
        }


        public static bool SemTypeEquals(this ISemConfiguration configuration, string semType)
        {
            // Only the passed name is mapped; configuration.SemType is compared as stored.
            var modelName = DeviceNameMangler.GetSemName(semType);
            return string.Compare(configuration.SemType, modelName, StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        public static bool XrayDetectorEquals(this ISemConfiguration configuration, string xRayDetector)
        {
            return string.Compare(configuration.XrayDetector, xRayDetector,
                       StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        public static bool BeamVoltageAlmostEquals(this ISemConfiguration configuration, double otherBeamVoltageKeV)
        {
            // At 15 kV the allowance is 15 × 0.1 / 15 = 0.1 kV, and at 20 kV it is about 0.133 kV.
            // This value is passed as the tolerance to AlmostEquals.
            var divergenceAllowance = configuration.BeamVoltageKV * AllowedBeamVoltageDivergence;
            return configuration.BeamVoltageKV.AlmostEquals(otherBeamVoltageKeV, divergenceAllowance);
        }

        public static bool BeamVoltageAlmostEquals(double targetVoltage, double otherVoltage)
        {
            // Applies the same rule to raw voltages, with the allowance scaled from targetVoltage.
            var divergenceAllowance = targetVoltage * AllowedBeamVoltageDivergence;
            return targetVoltage.AlmostEquals(otherVoltage, divergenceAllowance);
        }
    }
}
