/*
 * Copies the current batch position's primary exposure-area defocus into the optics settings of
 * the primary acquisition exposure preset, then logs the value in micrometres. The settings object
 * returned by the microscope settings service is changed in place, and this activity does not
 * store or save it anywhere else.
 */
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Datamodel.AcquisitionParameters;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using Features = Rendario.Applications.Common.Logging.Features;

namespace Applications.Tomography.Tasks
{
    public class SetBatchPositionDefocusInExposurePresetActivity : ITask
    {
        private static readonly ILogMessage _log = new LogMessage("SetBatchPositionDefocusInExposurePresetActivity",
            typeof(SetBatchPositionDefocusInExposurePresetActivity));

        private readonly ITomoActivityData _tomoActivityData;
        private readonly IPresetModeManager _presetModeManager;

        public SetBatchPositionDefocusInExposurePresetActivity(ITomoActivityData tomoActivityData, IPresetModeManager presetManager)
        {
            _tomoActivityData = tomoActivityData;
            _presetModeManager = presetManager;
        }

        public void Execute()
        {
            // The batch position holds defocus in microns and FromMicrons converts it. The log
            // message converts it back with ToMicrons and prints it with four decimals.
            var focusExposure = _tomoActivityData.BatchParameters.CurrentBatchPosition
                .PrimaryExposureArea.Defocus.FromMicrons();

            var presetSettings =
                _tomoActivityData.TomoSequencerSettings.MicroscopeSettingsService.GetSettingsForPreset(
                    _presetModeManager.GetPresetName(CommonPresetEnum.PrimaryAcquisitionExposure));

            // This assigns directly to the settings object returned by GetSettingsForPreset; no
            // save call follows.
            presetSettings.Optics.Defocus = focusExposure;

            _log.Developer1.Information(nameof(Execute),
                $"Setting defocus for position " +
                $"{_tomoActivityData.BatchParameters.CurrentBatchPosition.Name} to {focusExposure.ToMicrons():N4} µm.");
        }
    }
}
