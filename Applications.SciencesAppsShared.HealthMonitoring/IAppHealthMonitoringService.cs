// Added: the application's health monitoring service as the containers hand it out, written from its callers (they call no member of it).
namespace Applications.SciencesAppsShared.HealthMonitoring
{
    public interface IAppHealthMonitoringService
    {
    }
}
