// Added: the settings of the tomography sequencer in the program's configuration (appSettings), written from their callers.
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.Tomography.Sequencer.Utils
{
    internal static class ConfigHelperExtensions
    {
        /// <summary>Whether the statistics of the recipe's activities are saved: appSettings key CollectActivityStatistics (off when missing).</summary>
        internal static bool ShouldCollectActivityStatistics(this IConfigHelper configHelper)
        {
            return configHelper.GetBoolFromAppSettings("CollectActivityStatistics") ?? false;
        }
    }
}
