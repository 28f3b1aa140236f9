namespace CameraOffloadService.CameraOffload.Interfaces.Generic
{
    /// <summary>
    /// Operations on all jobs of a run at once.
    /// </summary>
    public interface IRun
    {
        /// <summary>
        /// Fails the jobs in one of the given states and returns how many were failed.
        /// </summary>
        int FailJobs(JobStatus[] withStatus);

        /// <summary>
        /// Marks the jobs in one of the given states as updated now.
        /// </summary>
        void KeepJobsAlive(JobStatus[] withStatus);
    }
}
