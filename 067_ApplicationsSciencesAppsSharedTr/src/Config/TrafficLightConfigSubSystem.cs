using System.Collections.Generic;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Config
{
    /// <summary>
    /// A group of traffic-light settings, which hands its settings to the shared handling through Items.
    /// </summary>
    public abstract class TrafficLightConfigSubSystem
    {
        protected abstract IEnumerable<TrafficLightConfigNode> Items { get; }
    }
}
