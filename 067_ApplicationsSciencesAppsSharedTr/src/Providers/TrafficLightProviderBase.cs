using System;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Providers
{
    /// <summary>
    /// Base of the providers: it holds the provider's tree, its dispatcher and events, and whether
    /// it is suspended or stopping a recovery; the provider does the work on its dispatcher.
    /// </summary>
    public abstract class TrafficLightProviderBase : DisposableObjectBase, ITrafficLightProvider
    {
        protected TrafficLightProviderBase(IDispatcher dispatcher, string id, string name)
        {
            Dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
            Id = id;
            Name = name;
        }

        public string Id { get; }

        public string Name { get; }

        public TrafficLightEvents Events { get; } = new TrafficLightEvents();

        protected IDispatcher Dispatcher { get; }

        /// <summary>
        /// The provider's tree, <see cref="TrafficLightSystem.Empty"/> until it is first fetched.
        /// </summary>
        protected TrafficLightSystem System { get; set; } = TrafficLightSystem.Empty;

        /// <summary>
        /// While set, the provider raises no state changes.
        /// </summary>
        protected bool Suspended { get; set; }

        /// <summary>
        /// Set while a stop of the recovery has been asked for.
        /// </summary>
        protected bool IsStopping { get; private set; }

        protected abstract Task<Result> CheckConnectionAsync();

        protected abstract Task<TrafficLightSystem> FetchSystemAsync();

        protected abstract Task<Result> StartRecoverAsync(TimeSpan? timeout);

        protected abstract Task SuspendAsync();

        protected abstract Task ResumeAsync();

        protected abstract Task<bool> RecoveryCanTakeLongTimeAsync();

        protected abstract Task<Result> RecoverTask { get; }

        Task<Result> ITrafficLightProvider.CheckConnectionAsync() => CheckConnectionAsync();

        Task<TrafficLightSystem> ITrafficLightProvider.FetchSystemAsync() => FetchSystemAsync();

        Task<Result> ITrafficLightProvider.StartRecoverAsync(TimeSpan? timeout)
        {
            IsStopping = false;
            return StartRecoverAsync(timeout);
        }

        async Task<Result> ITrafficLightProvider.StopRecoverAsync()
        {
            IsStopping = true;
            try
            {
                return await RecoverTask.ConfigureAwait(false);
            }
            finally
            {
                IsStopping = false;
            }
        }

        Task ITrafficLightProvider.SuspendAsync() => SuspendAsync();

        Task ITrafficLightProvider.ResumeAsync() => ResumeAsync();

        Task<bool> ITrafficLightProvider.RecoveryCanTakeLongTimeAsync() => RecoveryCanTakeLongTimeAsync();

        Task<Result> ITrafficLightProvider.RecoverTask => RecoverTask;
    }
}
