using System;
using System.Threading.Tasks;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces
{
    /// <summary>
    /// The readiness service that the traffic-light module exposes; use it only when it is available.
    /// </summary>
    public interface ITrafficLightService
    {
        bool Available { get; }

        TrafficLightEvents Events { get; }

        ITrafficLightConfiguration Configuration { get; }

        /// <summary>
        /// The recovery that is running, or a completed task when none is.
        /// </summary>
        Task<Result> RecoverTask { get; }

        Task<TrafficLightSystem> FetchSystemAsync();

        Task<bool> RecoveryCanTakeLongTimeAsync();

        Task<bool> RecoveryCanBeStoppedAsync();

        Task SuspendAsync();

        Task ResumeAsync();

        /// <summary>
        /// Starts the recovery and waits for its end, reporting its steps through <paramref name="reportStatus"/>.
        /// </summary>
        Task<Result> RecoverSystemAsync(Action<string> reportStatus);

        Task<Result> StopSystemRecoverAsync();
    }
}
