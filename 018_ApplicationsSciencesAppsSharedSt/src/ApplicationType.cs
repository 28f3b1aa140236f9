namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic
{
    /// <summary>
    /// The application whose start-up checks run.
    /// </summary>
    public enum ApplicationType
    {
        Epu,
        EpuD,
        Tomography,
    }
}
