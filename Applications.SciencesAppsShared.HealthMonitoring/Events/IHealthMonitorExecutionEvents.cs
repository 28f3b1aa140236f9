using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.HealthMonitoring.Events
{
    /// <summary>
    /// Tells health monitoring the results of the calibrations that run.
    /// </summary>
    public interface IHealthMonitorExecutionEvents
    {
        void RaiseImageShiftCalibrationCalculated(ImageShiftCalibrationEventArgs imageShiftCalibration);
    }
}
