/*
 * Takes the offline traffic light provider through one full cycle: the initial states from its
 * configured check results, a recovery, and a reset. Each subsystem and system state change is
 * recorded as a "Name State" string, so the order of the events can be checked. The provider is
 * disposed before the dispose stack that owns its dispatcher.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Providers;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Dispose;
using Xunit;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Tests
{
    public class OfflineProviderTests
    {
        [Fact]
        public async Task Configured_check_results_become_states_that_a_recovery_turns_green_and_a_reset_restores()
        {
            using (var disposeStack = new DisposeStack())
            using (var offline = new OfflineProvider(new Dispatcher(disposeStack, "tl", "traffic light", ApartmentState.MTA)))
            {
                // The provider is used through its interface, as callers use it, and offline is
                // kept for Reset, which lies outside that interface.
                ITrafficLightProvider provider = offline;
                var changes = new List<string>();
                provider.Events.SubSystemStateChanged += (s, e) => changes.Add(e.Name + " " + e.State);
                provider.Events.SystemStateChanged += (s, e) => changes.Add("System " + e.State);

                var system = await provider.FetchSystemAsync();
                Assert.Equal(TrafficLightState.NotReady, system.State);
                var vacuum = system.SubSystems.Single(x => x.Name == "Vacuum");
                // Vacuum carries two messages. Its first component is Ready, while its second
                // component's only subcomponent is Unknown.
                Assert.Equal(new[] { "Pressure is too high", "Column valves are closed" }, vacuum.Messages);
                Assert.Equal(TrafficLightState.Ready, vacuum.Components[0].State);
                Assert.Equal(TrafficLightState.Unknown, vacuum.Components[1].SubComponents.Single().State);
                Assert.False(await provider.RecoveryCanTakeLongTimeAsync());
                Assert.True((await provider.CheckConnectionAsync()).Succeeded);

                Assert.True((await provider.StartRecoverAsync(null)).Succeeded);
                // StartRecoverAsync only reports that the recovery has started. RecoverTask has to
                // be awaited before the final states can be checked.
                Assert.True((await provider.RecoverTask).Succeeded);
                // The system fetched before the recovery now reads Ready, so the provider updates
                // that same object rather than handing out a new one.
                Assert.Equal(TrafficLightState.Ready, system.State);
                Assert.All(system.SubSystems.SelectMany(x => x.Components), c => Assert.Equal(TrafficLightState.Ready, c.State));
                // Vacuum passes through Recovering before it reaches Ready.
                Assert.Equal(new[] { "Vacuum Recovering", "Vacuum Ready" }, changes.Take(2));

                changes.Clear();
                offline.Reset();
                Assert.Equal(TrafficLightState.NotReady, system.State);
                Assert.Contains("Vacuum NotReady", changes);
                // Reset restores the initial states, and the system's own event comes after the
                // subsystem events.
                Assert.Equal("System NotReady", changes.Last());
            }
        }
    }
}
