/*
 * Reads the preset and the image filter settings again on every call; nothing is cached.
 * PresetName and GetMicroscopeSettings each query the current preset separately, so a preset
 * change between two calls can pair a name read earlier with another preset's settings.
 */
using System;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizedPosition
{
    /// <summary>
    /// The optimized position is measured at the preset selected in the microscope configuration, with the image
    /// filters selected in their configuration.
    /// </summary>
    public class OptimizedPositionSettingsManager : IOptimizedPositionSettingsManager
    {
        private readonly IMicroscopeConfigRepository _microscopeConfigRepository;
        private readonly IModuleConfigurationService<ImageFiltersSettings> _imageFiltersConfiguration;

        public OptimizedPositionSettingsManager(IMicroscopeConfigRepository microscopeConfigRepository, IModuleConfigurationService<ImageFiltersSettings> imageFiltersConfiguration)
        {
            _microscopeConfigRepository = microscopeConfigRepository ?? throw new ArgumentNullException(nameof(microscopeConfigRepository));
            _imageFiltersConfiguration = imageFiltersConfiguration ?? throw new ArgumentNullException(nameof(imageFiltersConfiguration));
        }

        public string PresetName => _microscopeConfigRepository.GetCurrentPreset();

        public MicroscopeSettings GetMicroscopeSettings()
        {
            // Goes through PresetName, so the settings always belong to the preset that is current
            // at the time of this call.
            return _microscopeConfigRepository.GetSettingsForPreset(PresetName);
        }

        public ImageFiltersSettings GetImageFiltersSettings()
        {
            // Returns the filter settings stored under the configuration's current key.
            return _imageFiltersConfiguration.Get(_imageFiltersConfiguration.CurrentKey);
        }
    }
}
