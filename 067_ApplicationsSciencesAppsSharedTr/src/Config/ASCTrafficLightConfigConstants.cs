namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Config
{
    /// <summary>
    /// The keys of the microscope's traffic-light settings.
    /// </summary>
    public static class ASCTrafficLightConfigConstants
    {
        public const string PowerManagement = "PowerManagement";
    }
}
