namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces
{
    /// <summary>
    /// The traffic light's configuration, which the service hands out and its module registers.
    /// </summary>
    public interface ITrafficLightConfiguration
    {
    }
}
