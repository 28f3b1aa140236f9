/*
 * Configuration element for a component: the shared node attributes plus a nested subComponents
 * collection of subcomponent elements.
 */
using System.Configuration;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Settings
{
    public sealed class TrafficLightComponentElement : TrafficLightNodeElement
    {
        [ConfigurationProperty("subComponents")]
        public TrafficLightElementCollection<TrafficLightSubComponentElement> SubComponents => (TrafficLightElementCollection<TrafficLightSubComponentElement>)this["subComponents"];
    }
}
