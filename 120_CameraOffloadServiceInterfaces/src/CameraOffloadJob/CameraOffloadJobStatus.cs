/*
 * Offload job states. Finished, Failed and Stale count as completed; Registering does not, even
 * though it has the highest number.
 */
namespace CameraOffloadService.Interfaces.CameraOffloadJob
{
    public enum CameraOffloadJobStatus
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
