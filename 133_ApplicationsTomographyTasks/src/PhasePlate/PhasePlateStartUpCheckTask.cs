/*
 * Checks, before a tilt series, that the phase plate is inserted and that several presets match
 * the Exposure preset's optics. Any failed check throws TiltSeriesStartUpCheckFailedException with
 * a resource message, so the first failure ends the run. OnExecute runs the insertion check and
 * then the compatibility checks, calling the inherited CheckExecutionStatus after each one. Each
 * preset check re-reads the Exposure optics from the settings repository and compares them with
 * that preset's optics. The comparison uses beam diameter or intensity, chosen by the instrument's
 * current condenser mode, together with spot index and probe mode.
 */
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data.StartUpCheck;

using Rendario.Applications.Common.Tasks;

using Rendario.Applications.Common.Services;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.Tomography.Tasks.PhasePlate
{
    public class PhasePlateStartUpCheckTask : ControllableCompositeTask
    {
        private readonly IMicroscopeService _microscopeService;
        private readonly IMicroscopeConfigRepository _moduleConfigurationService;
        private readonly IPresetModeManager _presetModeManager;

        public PhasePlateStartUpCheckTask(IMicroscopeService microscopeService, IMicroscopeConfigRepository moduleConfigurationService, IPresetModeManager presetManager)
        {
            _microscopeService = microscopeService;
            _moduleConfigurationService = moduleConfigurationService;
            _presetModeManager = presetManager;
        }

        /// <summary>
        /// The insertion check comes first, so compatibility is only examined once the plate is
        /// known to be in.
        /// </summary>
        protected override void OnExecute()
        {
            CheckAndNotifyIfPhasePlateIsNotInserted();
            CheckExecutionStatus();
            CheckAndNotifyPhasePlateCompatibilityWithCurrentSettings();
            CheckExecutionStatus();
        }

        private void CheckAndNotifyIfPhasePlateIsNotInserted()
        {
            if (_microscopeService.IsPhasePlateInserted() == false)
            {
                throw new TiltSeriesStartUpCheckFailedException(Resources.PhasePlateNotInserted);
            }
        }

        /// <summary>
        /// The checks run in a fixed order and stop at the first throw: probe mode first, then
        /// Tracking, SearchMxd (only on the Mxd magnification series), Focus and IssFocus. The
        /// message therefore names the earliest incompatible preset.
        /// </summary>
        public void CheckAndNotifyPhasePlateCompatibilityWithCurrentSettings()
        {
            CheckPhasePlateProbeModeCompatibility();
            CheckPhasePlatePresetCompatibility(CommonPresetEnum.Tracking);

            if (OmpFactory.Instrument.Column.Optics.Projection.MagnificationSeries == MagnificationSeries.Mxd)
            {
                CheckPhasePlatePresetCompatibility(CommonPresetEnum.SearchMxd);
            }

            CheckPhasePlatePresetCompatibility(CommonPresetEnum.Focus);
            CheckPhasePlatePresetCompatibility(CommonPresetEnum.IssFocus);
        }

        private void CheckPhasePlatePresetCompatibility(CommonPresetEnum setting)
        {
            // Exposure is the reference preset. Its optics are fetched again on every call rather
            // than cached, so each comparison sees the repository's current values.
            var exposureOpticsValues = _moduleConfigurationService.GetSettingsForPreset(_presetModeManager.GetPresetName(CommonPresetEnum.Exposure)).Optics;
            var preset = _moduleConfigurationService.GetSettingsForPreset(_presetModeManager.GetPresetName(setting));
            var presetOpticsValues = preset.Optics;

            // This flag starts false, so a missing beam diameter or intensity on either side
            // counts as a mismatch. For example, in diffraction mode a null Exposure BeamDiameter
            // fails the preset even when spot index and probe mode agree.
            bool correctBeamDiameterOrIntensity = false;
            // Diffraction mode compares beam diameter. Every other condenser mode compares
            // intensity.
            if (OmpFactory.Instrument.Column.Optics.Illumination.CondenserMode == CondenserMode.DiffractionMode)
            {
                if (exposureOpticsValues.BeamDiameter != null && presetOpticsValues.BeamDiameter != null)
                {
                    // A value counts as equal only when RangeComparer.Compare returns 0.
                    correctBeamDiameterOrIntensity = Rendario.RangeComparer.Compare(exposureOpticsValues.BeamDiameter.Value,presetOpticsValues.BeamDiameter.Value) == 0;
                }

            }
            else
            {
                if (exposureOpticsValues.Intensity != null && presetOpticsValues.Intensity != null)
                {
                    correctBeamDiameterOrIntensity = Rendario.RangeComparer.Compare(exposureOpticsValues.Intensity.Value, presetOpticsValues.Intensity.Value) == 0;
                }
            }

            // The preset passes only when all three conditions hold. Any single difference falls
            // through to the throw below.
            if (correctBeamDiameterOrIntensity && exposureOpticsValues.SpotIndex == presetOpticsValues.SpotIndex && exposureOpticsValues.ProbeMode == presetOpticsValues.ProbeMode)
            {
                return;
            }

            // The preset's DisplayName fills the resource format string, so the user sees which
            // preset failed.
            throw new TiltSeriesStartUpCheckFailedException(
                string.Format(Resources.PhasePlateStartUpCheckPresetIncompatibilityErrorDescription, preset.DisplayName));
        }

        /// <summary>
        /// This check applies only in image condenser mode. There the Exposure preset must use
        /// Microprobe, and any other probe mode throws. In other condenser modes the check does
        /// nothing.
        /// </summary>
        private void CheckPhasePlateProbeModeCompatibility()
        {
            var exposureOpticsValues = _moduleConfigurationService.GetSettingsForPreset(_presetModeManager.GetPresetName(CommonPresetEnum.Exposure)).Optics;

            if (OmpFactory.Instrument.Column.Optics.Illumination.CondenserMode == CondenserMode.ImageMode && exposureOpticsValues.ProbeMode != Rendario.SharedObjects.ProbeMode.Microprobe)
            {
                throw new TiltSeriesStartUpCheckFailedException(Resources.PhasePlateStartUpCheckProbeModeIncompatibilityErrorDescription);
            }
        }
    }
}
