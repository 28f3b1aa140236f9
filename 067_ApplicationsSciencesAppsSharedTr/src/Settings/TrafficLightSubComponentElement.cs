/*
 * Configuration element for a subcomponent, the lowest level; it adds nothing to the shared node
 * attributes.
 */
namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Settings
{
    public sealed class TrafficLightSubComponentElement : TrafficLightNodeElement
    {
    }
}
