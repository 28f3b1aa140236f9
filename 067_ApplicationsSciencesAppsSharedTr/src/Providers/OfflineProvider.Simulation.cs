/*
 * Lets the user break a subsystem of the offline provider's tree by hand. Both members do their
 * work on the provider's Dispatcher at Render priority, which is where the tree is read and
 * changed. Triggering an error fetches the tree first and then updates one subsystem. It raises
 * state changes only for the nodes whose Update reports a change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.TrafficLight.Simulation.TrafficLight;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Providers
{
    /// <summary>
    /// The user's simulated subsystem events on the offline traffic light.
    /// </summary>
    public sealed partial class OfflineProvider : IOfflineTrafficLight
    {
        private const string RandomSubsystem = "Random";

        private readonly Random _random = new Random();

        public IEnumerable<string> GetSubsystemNames()
        {
            return Dispatcher.Invoke(() => CurrentSubSystems().Select(x => x.Name).ToArray(), DispatcherPriority.Render);
        }

        public async Task<string> TriggerSubSystemErrorByUserAsync(string subsystemName, string severity)
        {
            // The tree is built first, so the change lands on the one that the traffic light shows.
            await FetchSystemAsync();
            return await Dispatcher.PostAsync(() =>
            {
                var subSystems = System.SubSystems;
                // "Random" picks an index from 0 to Count-1. Any other name must match exactly, or
                // First throws InvalidOperationException.
                var subSystem = subsystemName == RandomSubsystem
                    ? subSystems[_random.Next(subSystems.Count)]
                    : subSystems.First(x => x.Name == subsystemName);
                // Only "Warning" gives RestrictedUse; "Error", "Not Ready" or any other text gives
                // NotReady.
                var state = severity == "Warning" ? TrafficLightState.RestrictedUse : TrafficLightState.NotReady;

                // The estimated duration is kept. If the subsystem already had this state and
                // message, nothing is raised and the system is not recomputed.
                if (subSystem.Update(state, new[] { $"{severity} triggered by the user." }, subSystem.EstimatedDuration))
                {
                    OnStateChanged(subSystem.SystemName, subSystem);
                    var systemState = CalculateSystemState(subSystems);
                    // The system's estimated duration is reset to zero whenever it is recomputed
                    // here.
                    if (System.Update(systemState, GetSystemMessages(systemState), TimeSpan.Zero))
                    {
                        OnStateChanged(string.Empty, System);
                    }
                }

                // The chosen name is returned even when nothing changed.
                return subSystem.Name;
            }, DispatcherPriority.Render);
        }

        /// <summary>
        /// Before the first fetch the tree is Empty, so the names come from the configured or
        /// default subsystems.
        /// </summary>
        private IReadOnlyList<TrafficLightSubSystem> CurrentSubSystems()
            => System == TrafficLightSystem.Empty ? GetConfiguredOrDefaultSubSystemCollection("Microscope") : System.SubSystems;
    }
}
