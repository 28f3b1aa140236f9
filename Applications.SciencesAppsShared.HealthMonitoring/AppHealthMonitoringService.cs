using System.Threading.Tasks;
using Rendario.Applications.Common.Logging;

namespace Applications.SciencesAppsShared.HealthMonitoring
{
    /// <summary>
    /// The application's health monitoring: once started, the events that the application raises go to the health
    /// monitoring log (<see cref="ApplicationHealthMonitorEvents"/>).
    /// </summary>
    public class AppHealthMonitoringService : IAppHealthMonitoringService
    {
        private static readonly LogMessage Log = new LogMessage("HealthMonitoring", typeof(AppHealthMonitoringService));

        public Task Initialize()
        {
            Log.Notification.Information(nameof(Initialize), "Health monitoring started");
            return Task.CompletedTask;
        }
    }
}
