using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Extensions;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic
{
    /// <summary>
    /// A subsystem of the microscope, with its components, and whether its recovery can take long
    /// and can be stopped.
    /// </summary>
    public sealed class TrafficLightSubSystem : TrafficLightNode
    {
        public TrafficLightSubSystem(string providerId, string systemName, string name, TrafficLightState state, string[] messages,
            IEnumerable<TrafficLightComponent> components, bool recoveryCanTakeLongTime, bool recoveryCanBeStopped, TimeSpan estimatedDuration)
            : base(providerId, name, state, messages, estimatedDuration)
        {
            SystemName = systemName;
            Components = components.ToArray();
            RecoveryCanTakeLongTime = recoveryCanTakeLongTime;
            RecoveryCanBeStopped = recoveryCanBeStopped;
        }

        public string SystemName { get; }

        public IReadOnlyList<TrafficLightComponent> Components { get; }

        public bool RecoveryCanTakeLongTime { get; }

        public bool RecoveryCanBeStopped { get; }

        /// <summary>
        /// What the components that need recovery report: their messages, or their name and state
        /// when they give none.
        /// </summary>
        public IEnumerable<string> GetComponentsOfInterestMessages()
        {
            return Components
                .Where(component => component.State.NeedsRecovery())
                .SelectMany(component => component.Messages.Any() ? component.Messages : new[] { $"{component.Name}: {component.State}" });
        }
    }
}
