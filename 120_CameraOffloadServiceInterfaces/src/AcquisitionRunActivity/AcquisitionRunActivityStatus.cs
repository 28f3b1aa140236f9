/*
 * Activity lifecycle states; IsStatusCompleted treats Stopped, Failed and Stale as completed.
 */
namespace CameraOffloadService.Interfaces.AcquisitionRunActivity
{
    public enum AcquisitionRunActivityStatus
    {
        Unknown   = 0,
        Starting  = 1,
        Started   = 2,
        Stopping  = 3,
        Stopped   = 4,
        Failed    = 5,
        Stale     = 6
    }
}
