// Added: written from its callers in this assembly.
namespace Applications.Tomography.HealthMonitoring.Events
{
    public interface IHealthMonitorTomographyEvents
    {
    }
}
