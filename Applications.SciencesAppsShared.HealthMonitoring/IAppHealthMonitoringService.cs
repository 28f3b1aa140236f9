using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.HealthMonitoring
{
    /// <summary>
    /// The application's health monitoring, which the shell starts once its modules have loaded.
    /// </summary>
    public interface IAppHealthMonitoringService
    {
        Task Initialize();
    }
}
