/*
 * Wires the generic job scheduler to camera offload jobs: StartCameraOffloadJobAsync starts one,
 * the answered parameters' CameraOffloadJobId names it, and GetCameraOffloadJobAsync reads its
 * model.
 */
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.CameraOffloadJob;
using CameraOffloadService.Interfaces.Proxies;

namespace CameraOffloadService.Proxies.Helpers
{
    public sealed class CameraOffloadJobScheduler : JobScheduler<StartCameraOffloadJobParameters6, object, CameraOffloadJobModel6>, ICameraOffloadJobScheduler
    {
        public CameraOffloadJobScheduler(ICameraOffloadAcquisitionRun acquisitionRun, ICameraOffloadAcquisitionRunUpdates acquisitionRunUpdates)
            : base(p => acquisitionRun.StartCameraOffloadJobAsync(p), p => p.CameraOffloadJobId, id => acquisitionRun.GetCameraOffloadJobAsync(id))
        {
        }
    }
}
