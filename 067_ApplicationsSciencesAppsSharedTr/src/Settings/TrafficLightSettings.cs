using System;
using System.Configuration;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Settings
{
    /// <summary>
    /// The traffic light's section of the application configuration, &lt;trafficLightSettings&gt;;
    /// without one, the defaults of its elements hold.
    /// </summary>
    public sealed class TrafficLightSettings : ConfigurationSection, ITrafficLightConfiguration
    {
        public const string SectionName = "trafficLightSettings";

        private static readonly Lazy<TrafficLightSettings> _settings = new Lazy<TrafficLightSettings>(
            () => ConfigurationManager.GetSection(SectionName) as TrafficLightSettings ?? new TrafficLightSettings());

        public static TrafficLightSettings Settings => _settings.Value;

        /// <summary>
        /// Whether the user may choose not to have the traffic light's popup open by itself.
        /// </summary>
        [ConfigurationProperty("allowAutomaticTLPopupChoice", DefaultValue = true)]
        public bool AllowAutomaticTLPopupChoice => (bool)this["allowAutomaticTLPopupChoice"];

        [ConfigurationProperty("offlineMode")]
        public OfflineModeElement OfflineMode => (OfflineModeElement)this["offlineMode"];
    }
}
