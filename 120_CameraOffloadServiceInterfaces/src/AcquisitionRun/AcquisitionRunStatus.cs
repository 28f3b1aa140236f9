/*
 * Acquisition run lifecycle states; only Stopped and Stale count as completed.
 */
namespace CameraOffloadService.Interfaces.AcquisitionRun
{
    public enum AcquisitionRunStatus
    {
        Unknown    = 0,
        Started    = 1,
        Stopping   = 2,
        Stopped    = 3,
        Stale      = 4
    }
}
