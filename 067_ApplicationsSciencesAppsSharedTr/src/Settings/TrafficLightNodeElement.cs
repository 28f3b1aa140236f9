/*
 * Base of the configured node elements, holding the attributes that every level shares. State is
 * read as text, not as TrafficLightState.
 */
using System.Configuration;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Settings
{
    /// <summary>
    /// A configured node: its provider, name, state and messages separated by ';'.
    /// </summary>
    public abstract class TrafficLightNodeElement : ConfigurationElement
    {
        [ConfigurationProperty("provider", DefaultValue = "ASCTrafficLight")]
        public string Provider => (string)this["provider"];

        /// <summary>
        /// Name is required, and it is the key that TrafficLightElementCollection uses for each
        /// entry.
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name => (string)this["name"];

        [ConfigurationProperty("state", DefaultValue = "Unknown")]
        public string State => (string)this["state"];

        [ConfigurationProperty("message", DefaultValue = "")]
        public string Message => (string)this["message"];
    }
}
