/*
 * Event arguments for replacing one whole level of the tree under a parent: a provider's
 * subsystems, a named subsystem's components, or a named component's subcomponents. Each carries
 * the provider id, and below the top level also the parent's name, so a subscriber can find the
 * node whose children changed. The collections are stored exactly as passed, with no copy. A lazy
 * sequence is therefore enumerated again each time a subscriber reads it.
 */
using System;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic
{
    /// <summary>
    /// The subsystems of a provider's system were replaced.
    /// </summary>
    public class SubSystemsChangedEventArgs : EventArgs
    {
        public SubSystemsChangedEventArgs(string providerId, IEnumerable<TrafficLightSubSystem> subSystems)
        {
            ProviderId = providerId;
            SubSystems = subSystems;
        }

        public string ProviderId { get; }

        /// <summary>
        /// Unlike the node classes, which copy their children with ToArray, this keeps the caller's
        /// sequence.
        /// </summary>
        public IEnumerable<TrafficLightSubSystem> SubSystems { get; }
    }

    /// <summary>
    /// The components of a subsystem were replaced.
    /// </summary>
    public class ComponentsChangedEventArgs : EventArgs
    {
        public ComponentsChangedEventArgs(string providerId, string subSystemName, IEnumerable<TrafficLightComponent> components)
        {
            ProviderId = providerId;
            SubSystemName = subSystemName;
            Components = components;
        }

        public string ProviderId { get; }

        public string SubSystemName { get; }

        public IEnumerable<TrafficLightComponent> Components { get; }
    }

    /// <summary>
    /// The subcomponents of a component were replaced.
    /// </summary>
    public class SubComponentsChangedEventArgs : EventArgs
    {
        public SubComponentsChangedEventArgs(string providerId, string componentName, IEnumerable<TrafficLightSubComponent> subComponents)
        {
            ProviderId = providerId;
            ComponentName = componentName;
            SubComponents = subComponents;
        }

        public string ProviderId { get; }

        public string ComponentName { get; }

        public IEnumerable<TrafficLightSubComponent> SubComponents { get; }
    }
}
