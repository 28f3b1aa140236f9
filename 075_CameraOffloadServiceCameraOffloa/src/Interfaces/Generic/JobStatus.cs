namespace CameraOffloadService.CameraOffload.Interfaces.Generic
{
    /// <summary>
    /// State of a job of a run; the names and numbers are those of CameraOffloadJobStatus.
    /// </summary>
    public enum JobStatus
    {
        Unknown     = 0,
        Scheduled   = 1,
        Running     = 2,
        Finished    = 3,
        Failed      = 4,
        Stale       = 5,
        Registering = 6
    }
}
