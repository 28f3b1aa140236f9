namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces
{
    /// <summary>
    /// The readiness service that the traffic-light module exposes; use it only when it is available.
    /// </summary>
    public interface ITrafficLightService
    {
        bool Available { get; }

        TrafficLightEvents Events { get; }
    }
}
