/*
 * A component node that keeps the name of its parent subsystem and its own copy of its
 * subcomponents, taken with ToArray so that later changes to the passed sequence do not reach it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic
{
    /// <summary>
    /// A component of a subsystem, with its checks.
    /// </summary>
    public sealed class TrafficLightComponent : TrafficLightNode
    {
        public TrafficLightComponent(string providerId, string subSystemName, string name, TrafficLightState state, string[] messages,
            IEnumerable<TrafficLightSubComponent> subComponents, TimeSpan estimatedDuration)
            : base(providerId, name, state, messages, estimatedDuration)
        {
            SubSystemName = subSystemName;
            // ToArray throws ArgumentNullException when subComponents is null.
            SubComponents = subComponents.ToArray();
        }

        public string SubSystemName { get; }

        public IReadOnlyList<TrafficLightSubComponent> SubComponents { get; }
    }
}
