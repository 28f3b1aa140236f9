/*
 * Controls and queries the camera offload service on this machine, either as the installed Windows
 * service or as its host program started as a console process. Status checks and restarts go
 * through the service controller. The console path starts the executable, then polls the service's
 * info endpoint on loopback until it answers or the start timeout runs out. The class also reads
 * and writes a machine-level environment variable.
 */
namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Models;

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security;
using System.ServiceProcess;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Constants;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Resources;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Utils;
using CameraOffloadService.Interfaces.CameraOffloadInfo;
using Core.Shared.Utilities.Services;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Tasks;

/// <summary>
/// The camera offload service on this machine: the Windows service of that name, or its host
/// program started as a console process, reached over HTTP on loopback.
/// </summary>
public class CameraOffloadServiceControl : ICameraOffloadServiceControl
{
    /// <summary>
    /// This is both the process name looked up when no Windows service of that name exists and the
    /// executable name started in console mode.
    /// </summary>
    private const string HostProgram = "CameraOffloadService.Host";
    private const uint PortNumber = 5000;
    /// <summary>
    /// Bounds each wait for Stopped or Running during a restart, and the whole polling loop of a
    /// console start.
    /// </summary>
    private static readonly TimeSpan StartTimeout = TimeSpan.FromSeconds(30);

    private IStatusUpdateService StatusUpdateService { get; }

    public CameraOffloadServiceControl(IStatusUpdateService statusUpdateService)
    {
        StatusUpdateService = statusUpdateService;
    }

    private static string ServiceUrl => Core.Shared.Utilities.Constants.GetServiceURL("127.0.0.1", PortNumber);

    public bool IsCameraOffloadServiceRunning()
    {
        try
        {
            using var service = new ServiceController(AthenaConstants.CameraOffloadService);
            return service.Status == ServiceControllerStatus.Running;
        }
        catch
        {
            // No such service here: the host may run as a console process.
            return Process.GetProcessesByName(HostProgram).Any();
        }
    }

    /// <summary>
    /// Runs on the thread pool and reports success or failure through the status service, so a
    /// failed restart is reported rather than thrown.
    /// </summary>
    public Task RestartCameraOffloadServiceAsync()
    {
        return Task.Run(() =>
        {
            try
            {
                using var service = new ServiceController(AthenaConstants.CameraOffloadService);
                // A service that is already stopped goes straight to Start.
                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, StartTimeout);
                }

                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, StartTimeout);
                StatusUpdateService.ReportStatus($"{AthenaConstants.CameraOffloadService} restarted.");
            }
            catch (Exception exception)
            {
                StatusUpdateService.ReportError($"{AthenaConstants.CameraOffloadService} could not be restarted: {exception.Message}");
            }
        });
    }

    public async Task<Result<CameraOffloadInfoModel>> StartAsConsoleAsync(string path, bool useDifferentUser, string userName, string password)
    {
        try
        {
            // UseShellExecute must be false for UserName and Password to be used when the process
            // starts.
            var startInfo = new ProcessStartInfo
            {
                FileName = Path.Combine(path, HostProgram + ".exe"),
                WorkingDirectory = path,
                UseShellExecute = false,
            };

            if (useDifferentUser)
            {
                startInfo.UserName = userName;
                startInfo.Password = ToSecureString(password);
            }

            Process.Start(startInfo);
        }
        catch (Exception exception)
        {
            // A failure to launch, such as a missing executable, returns at once without polling.
            return Result.Failed(exception.Message);
        }

        StatusUpdateService.ReportStatus(Strings.WaitingForCOS);
        var stopwatch = Stopwatch.StartNew();
        // Each try is one info request plus a one-second delay. With the 30-second timeout that
        // gives at most about 30 tries, and fewer when requests are slow.
        while (stopwatch.Elapsed < StartTimeout)
        {
            var info = await GetCameraOffloadServiceInfoAsync();
            if (info != null)
            {
                StatusUpdateService.ReportStatus(Strings.COSStartedAsConsole);
                return Result.Ok(info);
            }

            await Task.Delay(TimeSpan.FromSeconds(1));
        }

        return Result.Failed($"{Strings.CannotConnectToCOS} {ServiceUrl}");
    }

    /// <summary>
    /// Any error, including no listener on the port, gives null, which the console start loop
    /// treats as not up yet.
    /// </summary>
    public async Task<CameraOffloadInfoModel> GetCameraOffloadServiceInfoAsync()
    {
        try
        {
            using var httpClient = new HttpClient();
            return await new HttpClientService(httpClient).GetAsync<CameraOffloadInfoModel>(
                CameraOffloadService.Interfaces.Constants.GetCameraOffloadInfoRequestURL(ServiceUrl));
        }
        catch
        {
            return null;
        }
    }

    public string GetOffloadDataSmbMpcIPEnvironmentVariable()
        => Environment.GetEnvironmentVariable(AthenaConstants.OffloadDataSmbMpcIP, EnvironmentVariableTarget.Machine);

    /// <summary>
    /// Writes at machine level on the thread pool; any exception surfaces in the returned task.
    /// </summary>
    public Task SetOffloadDataSmbMpcIPEnvironmentVariableAsync(string value)
    {
        return Task.Run(() =>
        {
            // A blank value removes the variable.
            Environment.SetEnvironmentVariable(AthenaConstants.OffloadDataSmbMpcIP,
                string.IsNullOrWhiteSpace(value) ? null : value, EnvironmentVariableTarget.Machine);
            NativeMethods.UpdateEnvironmentVariables();
        });
    }

    private static SecureString ToSecureString(string value)
    {
        var secure = new SecureString();
        // A null password becomes an empty SecureString.
        foreach (var character in value ?? string.Empty)
        {
            secure.AppendChar(character);
        }

        return secure;
    }
}
