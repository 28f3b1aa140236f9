using System.Configuration;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Settings
{
    /// <summary>
    /// What the offline provider reports: its subsystems (none gives its sample tree) and the wait
    /// before a recovery changes anything.
    /// </summary>
    public sealed class OfflineModeElement : ConfigurationElement
    {
        [ConfigurationProperty("fixDelayInSeconds", DefaultValue = 5)]
        public int FixDelayInSeconds => (int)this["fixDelayInSeconds"];

        [ConfigurationProperty("subSystems")]
        public TrafficLightElementCollection<TrafficLightSubSystemElement> SubSystems => (TrafficLightElementCollection<TrafficLightSubSystemElement>)this["subSystems"];
    }
}
