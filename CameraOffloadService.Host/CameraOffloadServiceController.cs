/*
 * Answers the service's own status queries from the injected Service and its HostConfiguration.
 * The info route joins the free space on the root storage path, the versions that DMP reports and
 * the up time. The configuration route echoes the configured path and DMP URLs, the checks route
 * tests that the root path exists, and the logfiles route zips the log folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CameraOffloadService.CameraOffload.AcquisitionRun;
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.CameraOffloadInfo;
using Core.Shared.Interfaces.Checks;
using Core.Shared.Utilities.DateTimeZone;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.FileAndDisk;
using Core.Shared.Utilities.Middleware;
using Microsoft.AspNetCore.Mvc;

namespace CameraOffloadService.Host
{
    /// <summary>
    /// The service's own information: up time, storage and versions, its configuration, the check of
    /// its root storage path and its log files.
    /// </summary>
    [ApiController]
    public sealed class CameraOffloadServiceController : BaseController
    {
        private readonly Service _service;

        public CameraOffloadServiceController(Service service) => _service = service;

        private HostConfiguration Configuration => _service.Configuration;

        [HttpGet("CameraOffloadService/v1/info")]
        public IActionResult GetCameraOffloadInfo()
        {
            var path = Configuration.CameraOffloading.RootStoragePath;
            // The space query is bounded by the configured I/O timeout; a failure answers
            // ServiceUnavailable with its error, and DMP is then not asked.
            var space = _service.FreeSpaceProvider.GetAvailableStorageSpace(_service.PerformanceMeasurements, path, Configuration.Timing.IoTimeout);
            if (space.IsFailure)
            {
                return ServiceUnavailable(space.Error);
            }

            // Blocks the request until DMP returns its versions, then copies them into a new
            // dictionary so that the service's own entry can be added below.
            var versions = _service.DMP.GetVersionsAsync().GetAwaiter().GetResult().ToDictionary(x => x.Key, x => x.Value);
            // Assigning through the indexer replaces any version DMP already gave under this key,
            // where Add would throw.
            versions[Constants.CameraOffloadService] = typeof(AcquisitionRunOffloading).Assembly.ToVersionString();
            return OkResponse(new CameraOffloadInfoModel
            {
                UpTime = HighResolutionDateTime.NowInUtc - _service.StartedAtUtc,
                RootStoragePath = path,
                AvailableStorageSpaceInBytes = space.Value,
                Versions = versions
            });
        }

        [HttpGet("CameraOffloadService/v1/configuration")]
        public IActionResult GetConfiguration() => OkResponse(new ConfigurationModel
        {
            RootStoragePath = Configuration.CameraOffloading.RootStoragePath,
            DMPUrls = new Dictionary<string, string>
            {
                { "AggregatorURL", Configuration.DMPAggregatorUrl },
                { "ActivitiesURL", Configuration.DMPActivitiesUrl }
            }
        });

        /// <summary>
        /// The ZENVETO root storage path is the one that the configuration holds; no Gatan root storage
        /// path is configured, so there is none to check.
        /// </summary>
        [HttpGet("CameraOffloadService/v4/checks")]
        public IActionResult CheckRootStoragePaths()
        {
            // A failed check still answers Ok; its outcome travels in the Passed and
            // NotPassedReason fields of the one ZENVETO check.
            var exists = new RootStoragePathProvider { RootStoragePath = Configuration.CameraOffloading.RootStoragePath }.RootStoragePathExists(Configuration.Timing.IoTimeout);
            return OkResponse(new ServiceCheck { Id = Constants.ZENVETORootStoragePathCheckId, Passed = exists.IsSuccess, NotPassedReason = exists.Error });
        }

        [HttpGet("CameraOffloadService/v1/logfiles")]
        public IActionResult GetLogFiles()
        {
            var stream = new MemoryStream();
            // Environment variables in the configured folder are expanded first; only the files
            // directly in the folder are zipped, not those in its subfolders.
            ZipUtils.ZipFiles(stream, Directory.GetFiles(System.Environment.ExpandEnvironmentVariables(Configuration.Logging.LogFolder)));
            // Writing the archive moves the position past the written data; rewinding lets the
            // response read the archive from its first byte rather than send nothing.
            stream.Position = 0;
            return ZipFile(stream, Constants.CameraOffloadService);
        }
    }
}
