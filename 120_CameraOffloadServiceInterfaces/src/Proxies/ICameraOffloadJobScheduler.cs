using CameraOffloadService.Interfaces.CameraOffloadJob;

namespace CameraOffloadService.Interfaces.Proxies
{
    /// <summary>
    /// Starts the camera offload jobs of acquisition runs.
    /// </summary>
    public interface ICameraOffloadJobScheduler : IJobScheduler<StartCameraOffloadJobParameters6, CameraOffloadJobModel6>
    {
    }
}
