/*
 * Checks that the settings of the preset selected by _settingToBeUpdated agree with those recorded
 * in an acquired image. An optics mismatch (projector mode, objective lens mode, column operating
 * mode or EFTEM state) is not corrected here and raises
 * UpdateMicroscopeSettingsNotPossibleException, which Execute re-throws with a resource prefix. A
 * camera mismatch is repaired by copying the image's camera name, binning and readout area into
 * the preset. A low-dose mismatch is only logged. Either of these two outcomes reports the
 * UpdatedMicroscopeSettings status. AcquiredImage and AcquiredImageLowDoseMode must be set before
 * Execute.
 */
using System;
using Applications.Tomography.BusinessLogic;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;

using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Custom task to compare the settings of an acquired image with the current microscope settings
    /// </summary>
    [System.ComponentModel.Description("Compare the settings of an acquired image with the current microscope settings")]
    public class CompareAcquiredImageSettingsWithCurrentSettingsTask : ICompareAcquiredImageSettingsWithCurrentSettingsTask
    {
        private readonly IStatusUpdateService _statusUpdateService;
        /// <summary>
        /// Selects which preset's settings are read and updated. It is resolved to a preset name on
        /// every settings access.
        /// </summary>
        private readonly CommonPresetEnum _settingToBeUpdated;
        private readonly IMicroscopeConfigRepository _microscopeConfigRepository;
        /// <summary>
        /// Low-dose state fixed at construction and compared with AcquiredImageLowDoseMode.
        /// </summary>
        private readonly bool _currentLowDoseMode;
        private readonly IPresetModeManager _presetModeManager;

        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(CompareAcquiredImageSettingsWithCurrentSettingsTask));

        public MicroscopeImage AcquiredImage { get; set; }
        public bool AcquiredImageLowDoseMode { get; set; }

        public CompareAcquiredImageSettingsWithCurrentSettingsTask(
            IMicroscopeConfigRepository microscopeConfigRepository,
            IStatusUpdateService statusUpdateService,
            CommonPresetEnum settingToBeUpdated,
            bool currentLowDoseMode,
            IPresetModeManager presetManager)
        {
            _microscopeConfigRepository = microscopeConfigRepository;
            _statusUpdateService = statusUpdateService;
            _settingToBeUpdated = settingToBeUpdated;
            _currentLowDoseMode = currentLowDoseMode;
            _presetModeManager = presetManager;
        }

        public void Execute()
        {
            CompareAcquiredImageSettingsWithCurrentSettings();
        }

        private void CompareAcquiredImageSettingsWithCurrentSettings()
        {
            try
            {
                // Reports status only when a mismatch was found; a full match produces no message.
                if (!DoAcquiredImageCameraSettingsMatchCurrentSettings(AcquiredImage))
                {
                    _statusUpdateService.ReportStatus(Resources.UpdatedMicroscopeSettings);
                }
            }
            catch (UpdateMicroscopeSettingsNotPossibleException ex)
            {
                // The checks below throw without an inner exception, so the null-conditional
                // yields null and the message is just the resource text. The caught exception
                // becomes the inner exception of the new one.
                throw new UpdateMicroscopeSettingsNotPossibleException(
                    Resources.MicroscopeSettingsCouldNotBeUpdated + ex.InnerException?.Message, ex);
            }
        }

        private bool DoAcquiredImageCameraSettingsMatchCurrentSettings(MicroscopeImage image)
        {
            string message;
            // Modes are compared by their text form.
            if (!string.Equals(image.MicroscopeData.Optics.ProjectorMode.ToString(), MicroscopeSettings.Optics.ProjectorMode.ToString()))
            {
                message = $"Current Projector Mode, {MicroscopeSettings.Optics.ProjectorMode}, is not aligned with the Projector Mode of the acquired image, {image.MicroscopeData.Optics.ProjectorMode}.";
                throw new UpdateMicroscopeSettingsNotPossibleException(message);
            }

            if (!string.Equals(image.MicroscopeData.Optics.ObjectiveLensMode.ToString(), MicroscopeSettings.Optics.ObjectiveLensMode.ToString()))
            {
                message = $"Current Objective Lens Mode, {MicroscopeSettings.Optics.ObjectiveLensMode}, is not aligned with the Objective Lens Mode of the acquired image, {image.MicroscopeData.Optics.ObjectiveLensMode}.";
                throw new UpdateMicroscopeSettingsNotPossibleException(message);
            }

            if (!string.Equals(image.MicroscopeData.Optics.ColumnOperatingMode.ToString(), MicroscopeSettings.Optics.ColumnOperatingMode.ToString()))
            {
                message = $"Current Column Operating Mode, {MicroscopeSettings.Optics.ColumnOperatingMode}, is not aligned with the Column Operating Mode of the acquired image, {image.MicroscopeData.Optics.ColumnOperatingMode}.";
                throw new UpdateMicroscopeSettingsNotPossibleException(message);
            }

            if (image.MicroscopeData.Optics.EFTEMOn != MicroscopeSettings.Optics.EFTEMOn || MicroscopeSettings.Optics.EFTEMOn != image.MicroscopeData.Optics.EFTEMOn)
            {
                message = $"Current Magnification Series is not aligned with the Magnification Series of the acquired image.";
                throw new UpdateMicroscopeSettingsNotPossibleException(message);
            }

            // The camera is checked only after all optics agree. Camera differences are corrected
            // rather than rejected.
            if (AreCameraSettingsNotAligned(image))
            {
                message = "Current Camera settings are not aligned with the Camera settings of the acquired image.";
                // The preset is updated in place before returning false, so the low-dose check is
                // skipped in this case.
                UpdateCameraSettingsIfNeeded(image);

                _log.Developer1.Error(nameof(DoAcquiredImageCameraSettingsMatchCurrentSettings), message);

                return false;
            }

            // Reached only when optics and camera agree. A low-dose difference is logged, but
            // nothing is changed.
            if (AcquiredImageLowDoseMode != _currentLowDoseMode)
            {
                message = $"Current Low Dose Mode is not aligned with the Low Dose Mode of the acquired image.";
                _log.Developer1.Error(nameof(DoAcquiredImageCameraSettingsMatchCurrentSettings), message);

                return false;
            }

            return true;
        }

        private bool AreCameraSettingsNotAligned(MicroscopeImage image)
        {
            // True when any of name, binning or readout area differs; binning and readout area are
            // compared with Equals.
            return image.MicroscopeData.Acquisition.Camera.Name != MicroscopeSettings.Acquisition.Camera.Name
                   || !image.MicroscopeData.Acquisition.Camera.Binning.Equals(MicroscopeSettings.Acquisition.Camera.Binning)
                   || !image.MicroscopeData.Acquisition.Camera.ReadoutArea.Equals(MicroscopeSettings.Acquisition.Camera.ReadoutArea);
        }

        /// <summary>
        /// Each differing field is reported and logged before it is overwritten, so the message
        /// carries the new value, and equal fields are left alone. For example, if only binning
        /// differs, there is one message and one assignment.
        /// </summary>
        private void UpdateCameraSettingsIfNeeded(MicroscopeImage image)
        {
            if (image.MicroscopeData.Acquisition.Camera.Name != MicroscopeSettings.Acquisition.Camera.Name)
            {
                var valueChangedMessage = $"Camera Name setting changed to {image.MicroscopeData.Acquisition.Camera.Name}.";
                LogAndNotifyUserAboutValueChanged(valueChangedMessage);
                MicroscopeSettings.Acquisition.Camera.Name = image.MicroscopeData.Acquisition.Camera.Name;
            }

            if (!image.MicroscopeData.Acquisition.Camera.Binning.Equals(MicroscopeSettings.Acquisition.Camera.Binning))
            {
                var valueChangedMessage = $"Camera Binning setting changed to {image.MicroscopeData.Acquisition.Camera.Binning}.";
                LogAndNotifyUserAboutValueChanged(valueChangedMessage);
                MicroscopeSettings.Acquisition.Camera.Binning = image.MicroscopeData.Acquisition.Camera.Binning;
            }

            if (!image.MicroscopeData.Acquisition.Camera.ReadoutArea.Equals(MicroscopeSettings.Acquisition.Camera.ReadoutArea))
            {
                var valueChangedMessage = $"Camera Readout Area setting changed to {image.MicroscopeData.Acquisition.Camera.ReadoutArea}.";
                LogAndNotifyUserAboutValueChanged(valueChangedMessage);
                MicroscopeSettings.Acquisition.Camera.ReadoutArea = image.MicroscopeData.Acquisition.Camera.ReadoutArea;
            }
        }

        private void LogAndNotifyUserAboutValueChanged(string valueChangedMessage)
        {
            _statusUpdateService.ReportStatus(valueChangedMessage);
            _log.Developer2.Information(nameof(LogAndNotifyUserAboutValueChanged), valueChangedMessage);
        }

        /// <summary>
        /// Looked up again on every access, so each read and write in this class goes through the
        /// repository call; nothing is cached here.
        /// </summary>
        private MicroscopeSettings MicroscopeSettings => _microscopeConfigRepository.GetSettingsForPreset(_presetModeManager.GetPresetName(_settingToBeUpdated));
    }
}
