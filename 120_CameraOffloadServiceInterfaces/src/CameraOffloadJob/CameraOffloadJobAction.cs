/*
 * Operations an offload job can perform: schedule, copy, move or delete.
 */
namespace CameraOffloadService.Interfaces.CameraOffloadJob
{
    public enum CameraOffloadJobAction
    {
        Unknown  = 0,
        Schedule = 1,
        Copy     = 2,
        Move     = 3,
        Delete   = 4
    }
}
