/*
 * Operations on acquisition runs and the entities inside them, grouped as start, stop and get: the
 * run itself, the activities within a run, and individual camera offload jobs. Each start takes
 * and returns the newest sealed parameter type, and each get returns the matching model
 * (AcquisitionRunModel6, AcquisitionRunActivityModel2, CameraOffloadJobModel6).
 */
using System;
using System.Threading.Tasks;
using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.AcquisitionRunActivity;
using CameraOffloadService.Interfaces.CameraOffloadJob;

namespace CameraOffloadService.Interfaces
{
    public interface ICameraOffloadAcquisitionRun
    {
        Task<StartAcquisitionRunParameters6> StartAcquisitionRunAsync(StartAcquisitionRunParameters6 parameters, TimeSpan timeout = default);
        Task<KeepAliveMessage> KeepAcquisitionRunAliveAsync(string acquisitionRunId, KeepAliveMessage keepAliveMessage, TimeSpan timeout = default);
        Task StopAcquisitionRunAsync(string acquisitionRunId, TimeSpan timeout = default);
        Task<AcquisitionRunModel6> GetAcquisitionRunAsync(string acquisitionRunId, TimeSpan timeout = default);

        Task<StartAcquisitionRunActivityParameters2> StartAcquisitionRunActivityAsync(StartAcquisitionRunActivityParameters2 parameters, TimeSpan timeout = default);
        /// <summary>
        /// Unlike the other stop calls, stopping an activity takes a parameters object as well as
        /// the id, and that object also carries the run and activity ids.
        /// </summary>
        Task StopAcquisitionRunActivityAsync(string acquisitionRunActivityId, StopAcquisitionRunActivityParameters parameters, TimeSpan timeout = default);
        Task<AcquisitionRunActivityModel2> GetAcquisitionRunActivityAsync(string acquisitionRunActivityId, TimeSpan timeout = default);
        
        Task<StartCameraOffloadJobParameters6> StartCameraOffloadJobAsync(StartCameraOffloadJobParameters6 parameters, TimeSpan timeout = default);
        Task StopCameraOffloadJobAsync(string cameraOffloadJobId, TimeSpan timeout = default);
        Task<CameraOffloadJobModel6> GetCameraOffloadJobAsync(string cameraOffloadJobId, TimeSpan timeout = default);
    }
}
