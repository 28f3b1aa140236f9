using System;


namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public static class SystemLegacyConfigurationExtensions
    {
        public static bool IsCalibrated(this ISystemLegacyConfiguration calibration)
        {
            // The check on E uses && and negation, so E must not be NaN for the result to be true.
            return !Double.IsNaN(calibration.A) && !Double.IsNaN(calibration.B) && !Double.IsNaN(calibration.C) && !Double.IsNaN(calibration.D) && !Double.IsNaN(calibration.E);
        }
    }
}
