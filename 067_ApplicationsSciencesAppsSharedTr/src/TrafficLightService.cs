/*
 * Implements ITrafficLightService over one ITrafficLightProvider and passes most calls straight on
 * to it. Availability is the result of the provider's connection check, taken again on every read.
 * Configuration comes from the application's settings section, not from the provider. A recovery
 * is started and its task is then awaited, with status text reported before and after.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Settings;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic
{
    /// <summary>
    /// The traffic-light service over the provider that reports the instrument's readiness (the
    /// offline provider when offline): it is available while the provider answers, hands on its
    /// events and system, and runs its recovery.
    /// </summary>
    public sealed class TrafficLightService : DisposableObjectBase, ITrafficLightService
    {
        private readonly ITrafficLightProvider provider;

        public TrafficLightService(ITrafficLightProvider provider)
        {
            this.provider = Disposable(provider.ThrowWhenNull(nameof(provider)));
        }

        /// <summary>
        /// GetResult blocks the reading thread until the check finishes, and it rethrows if the
        /// check faults.
        /// </summary>
        public bool Available => provider.CheckConnectionAsync().GetAwaiter().GetResult().Succeeded;

        public TrafficLightEvents Events => provider.Events;

        public ITrafficLightConfiguration Configuration => TrafficLightSettings.Settings;

        public Task<Result> RecoverTask => provider.RecoverTask;

        public Task<TrafficLightSystem> FetchSystemAsync() => provider.FetchSystemAsync();

        public Task<bool> RecoveryCanTakeLongTimeAsync() => provider.RecoveryCanTakeLongTimeAsync();

        public async Task<bool> RecoveryCanBeStoppedAsync()
        {
            var system = await provider.FetchSystemAsync();
            // Any gives false when there are no subsystems, so an Empty tree reports that recovery
            // cannot be stopped.
            return system.SubSystems.Any(subSystem => subSystem.RecoveryCanBeStopped);
        }

        public Task SuspendAsync() => provider.SuspendAsync();

        public Task ResumeAsync() => provider.ResumeAsync();

        public async Task<Result> RecoverSystemAsync(Action<string> reportStatus)
        {
            var started = await provider.StartRecoverAsync(null);
            if (!started.Succeeded)
            {
                // A failed start is returned as it is, and no status is reported.
                return started;
            }

            reportStatus?.Invoke($"{provider.Name}: recovering");
            var result = await provider.RecoverTask;
            // For example, a provider named P whose recovery fails with message M reports "P: M".
            reportStatus?.Invoke($"{provider.Name}: {(result.Succeeded ? "recovered" : result.Message)}");
            return result;
        }

        public Task<Result> StopSystemRecoverAsync() => provider.StopRecoverAsync();
    }
}
