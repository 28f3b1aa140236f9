using System;
using System.Collections.Generic;
using System.Linq;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic
{
    /// <summary>
    /// The root of the tree: the microscope with its subsystems.
    /// </summary>
    public sealed class TrafficLightSystem : TrafficLightNode
    {
        /// <summary>
        /// The system before anything has been fetched.
        /// </summary>
        public static readonly TrafficLightSystem Empty = new TrafficLightSystem(string.Empty, string.Empty, TrafficLightState.Unknown,
            Array.Empty<string>(), Enumerable.Empty<TrafficLightSubSystem>(), TimeSpan.Zero);

        public TrafficLightSystem(string providerId, string name, TrafficLightState state, string[] messages,
            IEnumerable<TrafficLightSubSystem> subSystems, TimeSpan estimatedDuration)
            : base(providerId, name, state, messages, estimatedDuration)
        {
            SubSystems = subSystems.ToArray();
        }

        public IReadOnlyList<TrafficLightSubSystem> SubSystems { get; }
    }
}
