using System;
using System.Threading.Tasks;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces
{
    /// <summary>
    /// A source of readiness states: it reports its tree of nodes and their changes, and recovers them.
    /// </summary>
    public interface ITrafficLightProvider : IDisposable
    {
        string Id { get; }

        string Name { get; }

        TrafficLightEvents Events { get; }

        Task<Result> CheckConnectionAsync();

        Task<TrafficLightSystem> FetchSystemAsync();

        /// <summary>
        /// Starts a recovery; <see cref="RecoverTask"/> ends with its result.
        /// </summary>
        Task<Result> StartRecoverAsync(TimeSpan? timeout);

        /// <summary>
        /// Asks the running recovery to stop and waits for its result.
        /// </summary>
        Task<Result> StopRecoverAsync();

        Task SuspendAsync();

        Task ResumeAsync();

        Task<bool> RecoveryCanTakeLongTimeAsync();

        Task<Result> RecoverTask { get; }
    }
}
