using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.Types.Extensions
{
    /// <summary>
    /// Settings of the acquisition simulation in the program's configuration.
    /// </summary>
    public static class ConfigHelperExtensions
    {
        /// <summary>
        /// The kind of sample that simulated images show ("Quantifoil", or a grid when the setting
        /// is missing or names another kind): appSettings key SimulatedSampleType.
        /// </summary>
        public static string GetSimulatedSampleType(this IConfigHelper configHelper)
        {
            return configHelper.GetStringFromAppSettings("SimulatedSampleType");
        }

        /// <summary>
        /// Whether intermediate images are kept for diagnosis (app setting SaveDiagnosticData).
        /// </summary>
        public static bool ShouldSaveDiagnosticData(this IConfigHelper configHelper)
        {
            return configHelper.GetBoolFromAppSettings("SaveDiagnosticData") == true;
        }
    }
}
