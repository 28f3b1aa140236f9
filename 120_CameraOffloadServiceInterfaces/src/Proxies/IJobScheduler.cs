using System;
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace CameraOffloadService.Interfaces.Proxies
{
    /// <summary>
    /// The job scheduler schedules instructions to execute jobs (start/stop) without blocking the client until a 
    /// response comes from the other end. In this case the job will eventually start or stop and any client
    /// monitoring will be notified. The interface callbacks can then be used to check regularly the state of the job.
    /// The job is identified by a jobId that is known even when the instruction starts the job. Technically speaking 
    /// each start starts a new job as the only way the jobId can be obtained uniquely is via a clientId in the start 
    /// job parameters. The scheduler can check until the schedule has succeeded or give a call back later. This
    /// behaviour is determined by the blockUntilScheduled boolean. If blocking, the boolean can take into account an
    /// UpdateErrorException and retry schedule for a retryTimeout if only a fixed time out is not good enough.
    /// In either case the caller can use callbacks to keep track of the status of the job. The start of the job can
    /// throw a EntityNotFoundException if the non guid search parameter does not return a id (search ambiguous).
    /// </summary>
    public interface IJobScheduler<in TStartJobParameters, TJobModel> where TStartJobParameters : class where TJobModel : class 
    {
        /// <summary>
        /// Marked NotNull, so implementations must always return a task, never null.
        /// </summary>
        [NotNull]
        Task<TJobModel> StartJobAsync(TStartJobParameters startJobParameters, bool blockUntilScheduled = false, TimeSpan retryTimeout = default, bool taskCompletedWhenScheduled = false);
        /// <summary>
        /// The interface offers both a blocking and an asynchronous refresh.
        /// </summary>
        void Refresh();
        Task RefreshAsync();
    }

    /// <summary>
    /// Adds stopping jobs to the start-only scheduler.
    /// </summary>
    public interface IJobScheduler<in TStartJobParameters, in TStopJobParameters, TJobModel> : IJobScheduler<TStartJobParameters, TJobModel>
        where TStartJobParameters : class where TStopJobParameters : class where TJobModel : class 
    {
        /// <summary>
        /// Marked NotNull, so implementations must always return a task, never null.
        /// </summary>
        [NotNull]
        Task<TJobModel> StopJobAsync(string id, TStopJobParameters stopJobParameters, bool blockUntilScheduled = false, bool taskCompletedWhenScheduled = false);
    }
}
