using CameraOffloadService.Interfaces.AcquisitionRunActivity;

namespace CameraOffloadService.Interfaces.Proxies
{
    /// <summary>
    /// Starts and stops the activities of acquisition runs.
    /// </summary>
    public interface IAcquisitionRunActivityScheduler
        : IJobScheduler<StartAcquisitionRunActivityParameters2, StopAcquisitionRunActivityParameters, AcquisitionRunActivityModel2>
    {
    }
}
