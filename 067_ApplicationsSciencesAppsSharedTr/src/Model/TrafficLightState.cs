namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic
{
    /// <summary>
    /// The readiness of a traffic-light node, from ready to not ready, and while it recovers.
    /// </summary>
    public enum TrafficLightState
    {
        Unknown,
        Ready,
        RestrictedUse,
        NotReady,
        Recovering
    }
}
