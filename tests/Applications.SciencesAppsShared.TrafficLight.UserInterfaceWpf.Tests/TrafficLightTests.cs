/*
 * Checks that the traffic light view model, over TrafficLightService and the offline provider,
 * shows Invalid until it is first refreshed. After that it follows the provider: Ready after a
 * fix, and back to NotReady when the provider is reset, without another refresh. A second test
 * initializes the module over a disposed provider and expects nothing to be registered in the
 * container.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Providers;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Settings;
using Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.ViewModels;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Dispose;
using Microsoft.Practices.Unity;
using Prism.Regions;
using Rendario.Applications.Common.Services;
using Xunit;

namespace Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.Tests
{
    public class TrafficLightTests
    {
        /// <summary>The user-interface thread's context that the shell registers; here work runs where it is posted.</summary>
        private sealed class InlineContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => d(state);

            public override void Send(SendOrPostCallback d, object state) => d(state);
        }

        [Fact]
        public async Task TheLightTurnsFromTheCheckResultsIntoItsState_AndFollowsThemWhenTheyChange()
        {
            using (var disposeStack = new DisposeStack())
            using (var offline = new OfflineProvider(new Dispatcher(disposeStack, "tl", "traffic light", ApartmentState.MTA)))
            {
                // The view model as the module registers it and the shell resolves it.
                var light = new TrafficLightViewModel(new InlineContext(), new TrafficLightService(offline), new InstrumentLockService(),
                    new StatusUpdateService(), new TrafficLightUserSettings());
                // Before the first refresh, the view model has no state from the provider.
                Assert.Equal(TrafficLightState.Invalid, light.SystemViewModel.State);

                await light.RefreshTrafficLightCommand.ExecuteAsync();
                Assert.Equal(TrafficLightState.NotReady, light.SystemViewModel.State);
                // Only the subsystems that the offline provider reports, in its order.
                Assert.Equal(new[] { "Vacuum", "Gun" }, light.SubSystemCollection.Select(x => x.Name));
                // The fix command is enabled while the system is not ready.
                Assert.True(light.FixInstrumentCommand.CanExecute(null));

                await light.FixInstrumentCommand.ExecuteAsync();
                Assert.True(light.LastFixInstrumentResult.Succeeded);
                Assert.Equal(TrafficLightState.Ready, light.SystemViewModel.State);
                Assert.Equal(TrafficLightState.Ready, light.SubSystemCollection[0].State);

                offline.Reset();
                // No refresh is run here, so the view model must pick up the reset from the
                // provider's events on its own.
                Assert.Equal(TrafficLightState.NotReady, light.SystemViewModel.State);
                // Falling back to NotReady opens the subsystem popup.
                Assert.True(light.ShowSubSystemsPopup);
            }
        }

        /// <summary>
        /// Its views are WPF controls, which do not load here, so only the path that registers nothing runs.
        /// </summary>
        [Fact]
        public void Module_RegistersNothing_WhileTheServiceIsNotAvailable()
        {
            var offline = new OfflineProvider(new Dispatcher(new DisposeStack(), "tl", "traffic light", ApartmentState.MTA));
            // Disposing the provider first makes the service unavailable when the module
            // initializes.
            offline.Dispose();
            var container = new UnityContainer();
            new TrafficLightModule(container, new RegionManager(new UnityServiceLocator(container)), new TrafficLightService(offline)).Initialize();

            // Nothing was registered, so resolving the configuration throws.
            Assert.ThrowsAny<System.Exception>(() => container.Resolve<ITrafficLightConfiguration>());
        }
    }
}
