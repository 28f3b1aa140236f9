using System;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic
{
    /// <summary>
    /// A node's new state: the node is named by its provider, its parent's name and its own name.
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(string providerId, string parentName, string name, TrafficLightState state, string[] messages, TimeSpan estimatedDuration)
        {
            ProviderId = providerId;
            ParentName = parentName;
            Name = name;
            State = state;
            Messages = messages;
            EstimatedDuration = estimatedDuration;
        }

        public string ProviderId { get; }

        public string ParentName { get; }

        public string Name { get; }

        public TrafficLightState State { get; }

        public string[] Messages { get; }

        public TimeSpan EstimatedDuration { get; }
    }
}
