using System.Collections.Generic;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using CameraOffloadService.Interfaces;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.StartupChecks
{
    /// <summary>
    /// The checks of the camera offload service that its start-up check runs.
    /// </summary>
    public interface ICOSStartupCheckHelper
    {
        /// <summary>Whether the service of that name runs; null when that cannot be told.</summary>
        bool? CameraOffloadServiceIsRunning(string serviceName);

        Task<Result<CameraOffloadServiceInfo>> CameraOffloadServiceIsReachableAsync(bool includeZENVETO, bool includeGatan,
            ICameraOffload cameraOffload = null, ICameraOffloadUpdates cameraOffloadUpdates = null);

        Result AreMinimalRequiredVersionsAvailable(string applicationName, IReadOnlyDictionary<string, string> installedVersions,
            string minimalCOSVersionAsString = null);

        Result<(string aggregatorDmpUrl, string activitiesDmpUrl)> AreDMPUrlsAvailable(IReadOnlyDictionary<string, string> dmpUrls);

        Task<Result> AreRootStoragePathsAvailableAsync(bool checkGatan, ICameraOffload cameraOffload = null);
    }
}
