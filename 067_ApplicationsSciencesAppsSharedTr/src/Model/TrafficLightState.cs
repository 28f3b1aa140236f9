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
        Recovering,

        // The states that the traffic light's screens name: no state yet (a blank light), a system
        // not fetched yet, and a service that is up.
        White,
        Invalid,
        Up
    }
}
