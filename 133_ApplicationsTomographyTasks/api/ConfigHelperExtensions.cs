// Added: the settings of the tomography tasks in the program's configuration (appSettings), written from their callers.
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.Tomography.Tasks
{
    public static class ConfigHelperExtensions
    {
        /// <summary>The alpha move that takes up the backlash, in degrees: appSettings key BacklashMoveInDeg.</summary>
        public static double GetBacklashMoveInDeg(this IConfigHelper configHelper, double defaultValue)
        {
            return double.TryParse(configHelper.GetStringFromAppSettings("BacklashMoveInDeg"), System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
        }

        /// <summary>Whether the cold FEG may flash at high temperature: appSettings key HighTempFlashingAllowed (off when missing).</summary>
        public static bool IsHighTempFlashingAllowed(this IConfigHelper configHelper)
        {
            return configHelper.GetBoolFromAppSettings("HighTempFlashingAllowed") ?? false;
        }

        /// <summary>Whether the zero-loss peak is tuned by the Iliad task: appSettings key AppSettingsKeys.AutoZeroLossIliadTaskEnabled (off when missing).</summary>
        public static bool IsAutoZeroLossIliadTaskEnabled(this IConfigHelper configHelper)
        {
            return configHelper.GetBoolFromAppSettings(Applications.SciencesAppsShared.Types.AppSettingsKeys.AutoZeroLossIliadTaskEnabled) ?? false;
        }

        /// <summary>Whether a dark image is acquired before a tilt series: appSettings key EnabledDarkImageAcquisitionBeforeTiltSeries (off when missing).</summary>
        public static bool GetEnabledDarkImageAcquisitionBeforeTiltSeries(this IConfigHelper configHelper)
        {
            return configHelper.GetBoolFromAppSettings("EnabledDarkImageAcquisitionBeforeTiltSeries") ?? false;
        }
    }
}
