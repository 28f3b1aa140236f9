using System;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic
{
    /// <summary>
    /// The lowest node of the tree: one check of a component.
    /// </summary>
    public sealed class TrafficLightSubComponent : TrafficLightNode
    {
        public TrafficLightSubComponent(string providerId, string componentName, string name, TrafficLightState state, string[] messages, TimeSpan estimatedDuration)
            : base(providerId, name, state, messages, estimatedDuration)
        {
            ComponentName = componentName;
        }

        public string ComponentName { get; }
    }
}
