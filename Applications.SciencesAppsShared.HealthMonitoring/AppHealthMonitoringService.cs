using System.Threading.Tasks;
using Rendario.Applications.Common.Logging;

namespace Applications.SciencesAppsShared.HealthMonitoring
{
    /// <summary>
    /// The application's health monitoring: its start is written to the health monitoring log, to which
    /// <see cref="ApplicationHealthMonitorEvents"/> writes the events that the application raises.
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
