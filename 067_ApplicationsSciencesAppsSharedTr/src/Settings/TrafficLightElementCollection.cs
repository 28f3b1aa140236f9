using System.Configuration;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Settings
{
    /// <summary>
    /// Configured nodes of one level, each in an &lt;add&gt; element, keyed by name.
    /// </summary>
    public sealed class TrafficLightElementCollection<T> : ConfigurationElementCollection
        where T : TrafficLightNodeElement, new()
    {
        protected override ConfigurationElement CreateNewElement() => new T();

        protected override object GetElementKey(ConfigurationElement element) => ((T)element).Name;
    }
}
