namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Config
{
    /// <summary>
    /// One traffic-light setting: the provider it belongs to and its key.
    /// </summary>
    public class TrafficLightConfigNode
    {
        public TrafficLightConfigNode(string providerId, string key)
        {
            ProviderId = providerId;
            Key = key;
        }

        public string ProviderId { get; }

        public string Key { get; }
    }
}
