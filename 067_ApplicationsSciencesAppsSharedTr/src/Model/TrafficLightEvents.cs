/*
 * Holds the events through which a provider reports its tree: one state event for each level, and
 * one replacement event for each level below the system. Each Raise method builds
 * StateChangedEventArgs with this object as sender and the parent's name as ParentName. When there
 * is no subscriber it does nothing.
 */
using System;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic
{
    /// <summary>
    /// The state changes of the nodes of the tree, one event for each level.
    /// </summary>
    public sealed class TrafficLightEvents
    {
        /// <summary>
        /// Handlers run synchronously on the raising thread in subscription order, and an exception
        /// from one handler stops the rest.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> SystemStateChanged;

        public event EventHandler<StateChangedEventArgs> SubSystemStateChanged;

        public event EventHandler<StateChangedEventArgs> ComponentStateChanged;

        public event EventHandler<StateChangedEventArgs> SubComponentStateChanged;

        /// <summary>
        /// This class has no Raise method for the three replacement events, and C# lets only the
        /// declaring class invoke an event.
        /// </summary>
        public event EventHandler<SubSystemsChangedEventArgs> SubSystemsChanged;

        public event EventHandler<ComponentsChangedEventArgs> ComponentsChanged;

        public event EventHandler<SubComponentsChangedEventArgs> SubComponentsChanged;

        public void RaiseSystemStateChanged(string providerId, string name, TrafficLightState state, string[] messages, TimeSpan estimatedDuration)
        {
            // The system has no parent, so its ParentName is the empty string.
            SystemStateChanged?.Invoke(this, new StateChangedEventArgs(providerId, string.Empty, name, state, messages, estimatedDuration));
        }

        public void RaiseSubSystemStateChanged(string providerId, string systemName, string name, TrafficLightState state, string[] messages, TimeSpan estimatedDuration)
        {
            SubSystemStateChanged?.Invoke(this, new StateChangedEventArgs(providerId, systemName, name, state, messages, estimatedDuration));
        }

        public void RaiseComponentStateChanged(string providerId, string subSystemName, string name, TrafficLightState state, string[] messages, TimeSpan estimatedDuration)
        {
            ComponentStateChanged?.Invoke(this, new StateChangedEventArgs(providerId, subSystemName, name, state, messages, estimatedDuration));
        }

        public void RaiseSubComponentStateChanged(string providerId, string componentName, string name, TrafficLightState state, string[] messages, TimeSpan estimatedDuration)
        {
            SubComponentStateChanged?.Invoke(this, new StateChangedEventArgs(providerId, componentName, name, state, messages, estimatedDuration));
        }
    }
}
