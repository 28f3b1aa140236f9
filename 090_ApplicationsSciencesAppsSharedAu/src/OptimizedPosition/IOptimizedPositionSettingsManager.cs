using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizedPosition
{
    /// <summary>
    /// The preset and settings that the optimized position is measured with.
    /// </summary>
    public interface IOptimizedPositionSettingsManager
    {
        string PresetName { get; }

        MicroscopeSettings GetMicroscopeSettings();

        ImageFiltersSettings GetImageFiltersSettings();
    }
}
