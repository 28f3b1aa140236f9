/*
 * Turns each health monitoring event into one information entry at Notification level in the log,
 * with the method's name as its source and the event's values filled into a fixed message; nothing
 * else is kept or passed on, so a caller sees no effect but the log line.
 */
using Applications.SciencesAppsShared.HealthMonitoring.Enums;
using Applications.SciencesAppsShared.HealthMonitoring.Events;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.HealthMonitoring
{
    /// <summary>
    /// The health monitoring events of the preparation, of the calibrations and of the instrument's configuration,
    /// written to the application's health monitoring log.
    /// </summary>
    public class ApplicationHealthMonitorEvents : IHealthMonitorPreparationEvents, IHealthMonitorExecutionEvents, IHealthMonitorInstrumentConfigurationEvents
    {
        /// <summary>
        /// Same category name as in AppHealthMonitoringService, so the start entry and these events
        /// are written under one log.
        /// </summary>
        private static readonly LogMessage Log = new LogMessage("HealthMonitoring", typeof(ApplicationHealthMonitorEvents));

        public void RaiseApplicationSetUpTimeChanged(ApplicationSetUpTime setUpStep) =>
            Log.Notification.Information(nameof(RaiseApplicationSetUpTimeChanged), "Set-up step: {0}", setUpStep);

        public void RaiseApplicationSetUpTimePresetChanged(string presetName) =>
            Log.Notification.Information(nameof(RaiseApplicationSetUpTimePresetChanged), "Set-up preset: {0}", presetName);

        public void RaisePreviewAcquired(string presetName) =>
            Log.Notification.Information(nameof(RaisePreviewAcquired), "Preview acquired: {0}", presetName);

        public void RaiseTargetingCorrectionReset(string presetName) =>
            Log.Notification.Information(nameof(RaiseTargetingCorrectionReset), "Targeting correction reset: {0}", presetName);

        /// <summary>
        /// The three values are filled in this order: the preset, the preset it was calibrated
        /// against, then the shift in its own text form.
        /// </summary>
        public void RaiseImageShiftCalibrationCalculated(ImageShiftCalibrationEventArgs imageShiftCalibration) =>
            Log.Notification.Information(nameof(RaiseImageShiftCalibrationCalculated), "Image shift of {0} against {1}: {2}",
                imageShiftCalibration.PresetName, imageShiftCalibration.ReferencePresetName, imageShiftCalibration.ImageShift);

        public void OnConfigurationLogged() =>
            Log.Notification.Information(nameof(OnConfigurationLogged), "Instrument configuration logged");
    }
}
