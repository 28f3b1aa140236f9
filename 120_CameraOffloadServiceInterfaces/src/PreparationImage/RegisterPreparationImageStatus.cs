/*
 * Image registration states; here Registering (3) comes before Finished, unlike
 * CameraOffloadJobStatus, where it comes last.
 */
namespace CameraOffloadService.Interfaces.PreparationImage
{
    public enum RegisterPreparationImageStatus
    {
        Unknown     = 0,
        Scheduled   = 1,
        Running     = 2,
        Registering = 3, 
        Finished    = 4,
        Failed      = 5,
        Stale       = 6,
    }
}
