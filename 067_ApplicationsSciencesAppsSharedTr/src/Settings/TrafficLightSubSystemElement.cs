/*
 * Configuration element for a subsystem: the shared node attributes plus a nested components
 * collection, which in turn holds each component's subcomponents.
 */
using System.Configuration;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Settings
{
    public sealed class TrafficLightSubSystemElement : TrafficLightNodeElement
    {
        [ConfigurationProperty("components")]
        public TrafficLightElementCollection<TrafficLightComponentElement> Components => (TrafficLightElementCollection<TrafficLightComponentElement>)this["components"];
    }
}
