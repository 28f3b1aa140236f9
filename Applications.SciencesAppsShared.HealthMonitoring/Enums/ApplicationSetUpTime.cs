namespace Applications.SciencesAppsShared.HealthMonitoring.Enums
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
