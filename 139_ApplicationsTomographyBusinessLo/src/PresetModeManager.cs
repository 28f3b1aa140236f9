// Added: the presets of the tomography acquisition, written from their callers: each common preset stands in the
// microscope configuration under its own name, and is available when the configuration holds it.
using System;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;

namespace Applications.Tomography.BusinessLogic
{
    public class PresetModeManager : IPresetModeManager
    {
        private readonly IMicroscopeConfigRepository _microscopeConfigRepository;

        public PresetModeManager(IMicroscopeConfigRepository microscopeConfigRepository)
        {
            _microscopeConfigRepository = microscopeConfigRepository ?? throw new ArgumentNullException(nameof(microscopeConfigRepository));
        }

        public string GetPresetName(CommonPresetEnum preset) => preset.ToString();

        public string GetPresetDisplayName(CommonPresetEnum preset) =>
            _microscopeConfigRepository.GetAvailablePresets().TryGetValue(GetPresetName(preset), out var displayName) ? displayName : GetPresetName(preset);

        public bool IsPresetAvailable(CommonPresetEnum preset) => _microscopeConfigRepository.GetAvailablePresets().ContainsKey(GetPresetName(preset));
    }
}
