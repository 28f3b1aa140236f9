using CameraOffloadService.CameraOffload.Interfaces.CameraOffloadJob;
using CameraOffloadService.CameraOffload.Interfaces.Generic;
using CameraOffloadService.Interfaces.AcquisitionRun;
using Core.Shared.Utilities.Interfaces;

namespace CameraOffloadService.CameraOffload.Interfaces.AcquisitionRun
{
    /// <summary>
    /// One acquisition run with its camera offload jobs.
    /// </summary>
    public interface IAcquisitionRun : IRun
    {
        Result<ICameraOffloadJob> GetJob(string cameraOffloadJobId);

        /// <summary>
        /// A copy of the run's current state.
        /// </summary>
        AcquisitionRunModel6 ToAcquisitionRunModel();
    }
}
