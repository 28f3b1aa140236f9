namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Models;

using System.Threading.Tasks;
using CameraOffloadService.Interfaces.CameraOffloadInfo;
using JalsaFen.Core.Utilities.Tasks;

/// <summary>
/// Starts, restarts and asks the camera offload service, and holds the offload share address
/// (OFFLOAD_DATA_SMB_MPC_IP) it reads.
/// </summary>
public interface ICameraOffloadServiceControl
{
    bool IsCameraOffloadServiceRunning();

    Task RestartCameraOffloadServiceAsync();

    Task<Result<CameraOffloadInfoModel>> StartAsConsoleAsync(string path, bool useDifferentUser, string userName, string password);

    Task<CameraOffloadInfoModel> GetCameraOffloadServiceInfoAsync();

    string GetOffloadDataSmbMpcIPEnvironmentVariable();

    Task SetOffloadDataSmbMpcIPEnvironmentVariableAsync(string value);
}
