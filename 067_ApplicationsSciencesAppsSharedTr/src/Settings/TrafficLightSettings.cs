using System;
using System.Configuration;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Settings
{
    /// <summary>
    /// The traffic light's section of the application configuration, &lt;trafficLightSettings&gt;;
    /// without one, the defaults of its elements hold.
    /// </summary>
    public sealed class TrafficLightSettings : ConfigurationSection
    {
        public const string SectionName = "trafficLightSettings";

        private static readonly Lazy<TrafficLightSettings> _settings = new Lazy<TrafficLightSettings>(
            () => ConfigurationManager.GetSection(SectionName) as TrafficLightSettings ?? new TrafficLightSettings());

        public static TrafficLightSettings Settings => _settings.Value;

        [ConfigurationProperty("offlineMode")]
        public OfflineModeElement OfflineMode => (OfflineModeElement)this["offlineMode"];
    }
}
