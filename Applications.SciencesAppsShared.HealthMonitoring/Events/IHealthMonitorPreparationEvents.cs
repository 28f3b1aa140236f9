using Applications.SciencesAppsShared.HealthMonitoring.Enums;

namespace Applications.SciencesAppsShared.HealthMonitoring.Events
{
    /// <summary>
    /// Tells health monitoring what the user prepares before a session: the set-up steps as they are done, the
    /// presets previewed and the targeting corrections reset.
    /// </summary>
    public interface IHealthMonitorPreparationEvents
    {
        void RaiseApplicationSetUpTimeChanged(ApplicationSetUpTime setUpStep);

        void RaiseApplicationSetUpTimePresetChanged(string presetName);

        void RaisePreviewAcquired(string presetName);

        void RaiseTargetingCorrectionReset(string presetName);
    }
}
