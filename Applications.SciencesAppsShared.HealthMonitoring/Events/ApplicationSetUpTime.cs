namespace Applications.SciencesAppsShared.HealthMonitoring.Events
{
    /// <summary>
    /// The set-up steps whose time health monitoring records.
    /// </summary>
    public enum ApplicationSetUpTime
    {
        ImageFilterAcquisition,
        OptimizedPosition,
        ReferenceCorrectionCalibration
    }
}
