/*
 * Groups the preparation and acquisition run update contracts under one entry point.
 */
namespace CameraOffloadService.Interfaces
{
    public interface ICameraOffloadUpdates
    {
        ICameraOffloadPreparationRunUpdates PreparationRun { get; }
        ICameraOffloadAcquisitionRunUpdates AcquisitionRun { get; }
    }
}
