// Added: the microscope configuration of a STEM acquisition, written from its callers: after a preset's settings were
// changed in place, propagating them sets the preset's optics and acquisition anew, so that the listeners to its settings
// learn of the change.
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.Tomography.BusinessLogic.Stem
{
    public class StemMicroscopeConfigRepository : MicroscopeConfigRepository
    {
        public StemMicroscopeConfigRepository(IModuleConfigurationService<MicroscopeSettings> configuration) : base(configuration)
        {
        }

        public void PropagatePresetSettings(string presetName)
        {
            var settings = GetSettingsForPreset(presetName);
            SetMicroscopeSetting(presetName, MicroscopeConfigPropertyKeys.OpticsObject, settings.Optics);
            SetMicroscopeSetting(presetName, MicroscopeConfigPropertyKeys.Acquisition, settings.Acquisition);
        }
    }
}
