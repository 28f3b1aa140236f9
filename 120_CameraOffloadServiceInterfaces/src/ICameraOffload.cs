/*
 * Client contract of the camera offload service. ICameraOffload exposes the preparation and
 * acquisition run APIs as properties, plus service-wide queries for info, log files, configuration
 * and storage path checks. ICameraOffloadPreparationRun covers starting, keeping alive, stopping
 * and reading preparation runs, and starting, stopping and reading preparation image
 * registrations.
 */
using System;
using System.Threading.Tasks;
using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.AcquisitionRunActivity;
using CameraOffloadService.Interfaces.CameraOffloadInfo;
using CameraOffloadService.Interfaces.CameraOffloadJob;
using CameraOffloadService.Interfaces.PreparationImage;
using CameraOffloadService.Interfaces.PreparationRun;
using Core.Shared.Interfaces.Checks;

namespace CameraOffloadService.Interfaces
{
    public interface ICameraOffload
    {
        ICameraOffloadPreparationRun PreparationRun { get; }
        ICameraOffloadAcquisitionRun AcquisitionRun { get; }

        /// <summary>
        /// Every timeout parameter defaults to TimeSpan.Zero when the caller omits it.
        /// </summary>
        Task<CameraOffloadInfoModel> GetCameraOffloadInfoAsync(TimeSpan timeout = default);
        Task<string> GetLogFilesAsync(string targetPath);
        Task<ConfigurationModel> GetConfigurationAsync(TimeSpan timeout = default);
        Task<ServiceCheck> CheckRootStoragePathsAsync(bool checkGatan, TimeSpan timeout = default);
    }

    public interface ICameraOffloadPreparationRun
    {
        /// <summary>
        /// The start methods return a start-parameters object, not the run model; current run state
        /// comes from GetPreparationRunAsync.
        /// </summary>
        Task<StartPreparationRunParameters> StartPreparationRunAsync(StartPreparationRunParameters parameters, TimeSpan timeout = default);
        Task<KeepAliveMessage> KeepPreparationRunAliveAsync(string preparationRunId, KeepAliveMessage keepAliveMessage, TimeSpan timeout = default);
        Task StopPreparationRunAsync(string preparationRunId, TimeSpan timeout = default);
        Task<PreparationRunModel> GetPreparationRunAsync(string preparationRunId, TimeSpan timeout = default);

        Task<StartRegisterPreparationImageParameters> StartRegisterPreparationImageAsync(StartRegisterPreparationImageParameters parameters, TimeSpan timeout = default);
        Task StopRegisterPreparationImageAsync(string registerPreparationImageId, TimeSpan timeout = default);
        Task<RegisterPreparationImageModel> GetRegisterPreparationImageAsync(string registerPreparationImageId, TimeSpan timeout = default);
    }
}
