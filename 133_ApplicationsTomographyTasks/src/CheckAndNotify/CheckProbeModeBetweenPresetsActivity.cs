/*
 * Declares the settings repository, the status service, the preset manager and the CheckedPresets
 * collection. It derives a preset's STEM probe mode by reading that preset's settings and
 * combining the objective lens mode with the probe mode through ToProbeModeStem.
 */
using System.Collections.Generic;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public partial class CheckProbeModeBetweenPresetsActivity : ITask
    {
        private readonly IMicroscopeConfigRepository _microscopeSettings;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IPresetModeManager _presetModeManager;

        private IEnumerable<CommonPresetEnum> CheckedPresets { get; }

        private ProbeModeStem GetStemProbeMode(string presetName)
        {
            var settings = _microscopeSettings.GetSettingsForPreset(presetName);
            return settings.Optics.ObjectiveLensMode.ToProbeModeStem(settings.Optics.ProbeMode);
        }
    }
}
