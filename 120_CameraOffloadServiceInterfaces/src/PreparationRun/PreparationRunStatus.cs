/*
 * Preparation run states, numbered the same as AcquisitionRunStatus.
 */
namespace CameraOffloadService.Interfaces.PreparationRun
{
    public enum PreparationRunStatus
    {
        Unknown    = 0,
        Started    = 1,
        Stopping   = 2,
        Stopped    = 3,
        Stale      = 4
    }
}
