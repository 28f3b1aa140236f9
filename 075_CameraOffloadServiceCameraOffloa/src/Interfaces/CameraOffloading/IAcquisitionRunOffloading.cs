using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.CameraOffloadJob;
using Core.Shared.Utilities.Interfaces;

namespace CameraOffloadService.CameraOffload.Interfaces.CameraOffloading
{
    /// <summary>
    /// The first contract version: runs and jobs by id, and the DMP access token of a run.
    /// </summary>
    public interface IAcquisitionRunOffloading
    {
        Result<AcquisitionRunModel> GetAcquisitionRun(string acquisitionRunId);

        Result StopAcquisitionRun(string acquisitionRunId);

        Result<CameraOffloadJobModel> GetCameraOffloadJob(string cameraOffloadJobId);

        Result StopCameraOffloadJob(string cameraOffloadJobId);

        /// <summary>
        /// The token given when the run was started; null for an unknown run.
        /// </summary>
        string GetDMPAccessToken(string acquisitionRunId);
    }
}
