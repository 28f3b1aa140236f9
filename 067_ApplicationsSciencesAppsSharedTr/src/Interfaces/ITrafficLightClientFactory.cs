namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces
{
    /// <summary>
    /// Hands out the client through which the application reads the microscope's traffic light.
    /// </summary>
    public interface ITrafficLightClientFactory
    {
        ITrafficLightProvider CreateTrafficLightClient();
    }
}
