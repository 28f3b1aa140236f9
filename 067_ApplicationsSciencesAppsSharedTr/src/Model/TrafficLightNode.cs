using System;
using System.Linq;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic
{
    /// <summary>
    /// A node of the traffic-light tree: the provider that reports it, its name, state, messages
    /// and the estimated duration of its recovery.
    /// </summary>
    public abstract class TrafficLightNode
    {
        protected TrafficLightNode(string providerId, string name, TrafficLightState state, string[] messages, TimeSpan estimatedDuration)
        {
            ProviderId = providerId;
            Name = name;
            State = state;
            Messages = messages ?? Array.Empty<string>();
            EstimatedDuration = estimatedDuration;
        }

        public string ProviderId { get; }

        public string Name { get; }

        public TrafficLightState State { get; private set; }

        public string[] Messages { get; private set; }

        public TimeSpan EstimatedDuration { get; private set; }

        /// <summary>
        /// Takes the new state, messages and duration; true when any of them changed.
        /// </summary>
        public bool Update(TrafficLightState state, string[] messages, TimeSpan estimatedDuration)
        {
            messages = messages ?? Array.Empty<string>();
            var changed = state != State || !messages.SequenceEqual(Messages) || estimatedDuration != EstimatedDuration;
            State = state;
            Messages = messages;
            EstimatedDuration = estimatedDuration;
            return changed;
        }
    }
}
