namespace Applications.SciencesAppsShared.HealthMonitoring.Events
{
    /// <summary>
    /// Tells health monitoring about the instrument's configuration; the shell raises it once monitoring has started.
    /// </summary>
    public interface IHealthMonitorInstrumentConfigurationEvents
    {
        void OnConfigurationLogged();
    }
}
