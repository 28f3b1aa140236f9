/*
 * Gives every auto-function type the configuration's current preset, ignoring the type argument.
 * It succeeds only when that preset has a name and is among the available presets.
 */
using System;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Services
{
    /// <summary>
    /// Every auto-function runs at the preset that is selected in the microscope configuration.
    /// </summary>
    public class AutoFunctionDefaultPresetService : IAutoFunctionDefaultPresetService
    {
        private readonly IMicroscopeConfigRepository _microscopeConfigRepository;

        public AutoFunctionDefaultPresetService(IMicroscopeConfigRepository microscopeConfigRepository)
        {
            _microscopeConfigRepository = microscopeConfigRepository ?? throw new ArgumentNullException(nameof(microscopeConfigRepository));
        }

        public bool TryGetDefaultPresetName(Type autoFunctionTaskType, out string presetName)
        {
            // The out value holds the current preset even when the method returns false, so it may
            // be empty or unknown.
            presetName = _microscopeConfigRepository.GetCurrentPreset();
            return !string.IsNullOrEmpty(presetName) && _microscopeConfigRepository.GetAvailablePresets().ContainsKey(presetName);
        }
    }
}
