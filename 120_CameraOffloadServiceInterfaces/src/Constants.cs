
namespace CameraOffloadService.Interfaces
{
    /// <summary>
    /// Constants used to configure the Camera Offload Service System behavior.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Get the Camera Offload Service unique identifier.
        /// </summary>
        public static string CameraOffloadService { get; } = "CameraOffloadService";

        /// <summary>
        /// Get the Metadata Service unique identifier.
        /// </summary>
        public static string MetadataService { get; } = "MetadataService";

        /// <summary>
        /// Get the Acquisition Storage Server unique identifier.
        /// </summary>
        public static string AcquisitionStorageServer { get; } = "AcquisitionStorageServer";

        /// <summary>
        /// Get the default log originator for the Camera Offload Service log messages.
        /// </summary>
        public static string LogOriginator { get; } = "CameraOffloadService";

        /// <summary>
        /// Get the first route path after web base address of SignalR hubs (duplicated from object <see cref="GMSHostInfo"/>). 
        /// </summary>
        public static string SignalRRoutePrefix { get; } = "CameraOffloadService/v1/hubs";

        /// <summary>
        /// Get the name of the SignalR hub used for acquisition run updates.
        /// </summary>
        public static string CameraOffloadUpdatesHub { get; } = "CameraOffloadUpdates";

        /// <summary>
        /// Get the name of the SignalR hub method invoked by a client to subscribe to all acquisition run updates.
        /// </summary>
        public static string SubscribeToAllAcquisitionRuns { get; } = "SubscribeToAllAcquisitionRuns";

        /// <summary>
        /// Get the name of the SignalR hub method invoked by a client to subscribe to one specific acquisition run update.
        /// </summary>
        public static string SubscribeToAcquisitionRun { get; } = "SubscribeToAcquisitionRun";

        /// <summary>
        /// Get the name of the SignalR hub method invoked by a client to subscribe to all acquisition run activity updates.
        /// </summary>
        public static string SubscribeToAllAcquisitionRunActivities { get; } = "SubscribeToAllAcquisitionRunActivities";

        /// <summary>
        /// Get the name of the SignalR hub method invoked by a client to subscribe to one specific acquisition run activity update.
        /// </summary>
        public static string SubscribeToAcquisitionRunActivity { get; } = "SubscribeToAcquisitionRunActivity";

        /// <summary>
        /// Get the name of the SignalR hub method invoked by a client to subscribe to all camera offload job updates.
        /// </summary>
        public static string SubscribeToAllCameraOffloadJobs { get; } = "SubscribeToAllCameraOffloadJobs";

        /// <summary>
        /// Get the name of the SignalR hub method invoked by a client to subscribe to one specific camera offload job update.
        /// </summary>
        public static string SubscribeToCameraOffloadJob { get; } = "SubscribeToCameraOffloadJob";

        /// <summary>
        /// Get the name of the SignalR hub method invoked by a client to unsubscribe to any hub (data) updates.
        /// </summary>
        public static string Unsubscribe { get; } = "Unsubscribe";

        /// <summary>
        /// Name of the AcquisitionRunCreated method invoked by the Acquisition Run Updates hub to notify subscribers of a new acquisition run.
        /// </summary>
        public static string AcquisitionRunCreated { get; } = "AcquisitionRunCreated";

        /// <summary>
        /// Name of the AcquisitionRunUpdated method invoked by the Acquisition Run Updates hub to notify subscribers of an update to an acquisition run.
        /// </summary>
        public static string AcquisitionRunUpdated { get; } = "AcquisitionRunUpdated";

        /// <summary>
        /// Name of the AcquisitionRunRemoved method invoked by the Acquisition Run Updates hub to notify subscribers of a removal of an acquisition run.
        /// </summary>
        public static string AcquisitionRunRemoved { get; } = "AcquisitionRunRemoved";

        /// <summary>
        /// Name of the AcquisitionRunActivityCreated method invoked by the Acquisition Run Updates hub to notify subscribers of a new acquisition run activity.
        /// </summary>
        public static string AcquisitionRunActivityCreated { get; } = "AcquisitionRunActivityCreated";

        /// <summary>
        /// Name of the AcquisitionRunActivityUpdated method invoked by the Acquisition Run Updates hub to notify subscribers of an update to an acquisition run activity.
        /// </summary>
        public static string AcquisitionRunActivityUpdated { get; } = "AcquisitionRunActivityUpdated";

        /// <summary>
        /// Name of the AcquisitionRunActivityRemoved method invoked by the Acquisition Run Updates hub to notify subscribers of a removal of an acquisition run activity.
        /// </summary>
        public static string AcquisitionRunActivityRemoved { get; } = "AcquisitionRunActivityRemoved";

        /// <summary>
        /// Name of the CameraOffloadJobCreated method invoked by the Acquisition Run Updates hub to notify subscribers of a new camera offload job.
        /// </summary>
        public static string CameraOffloadJobCreated { get; } = "CameraOffloadJobCreated";

        /// <summary>
        /// Name of the CameraOffloadJobUpdated method invoked by the Acquisition Run Updates hub to notify subscribers of an update to a camera offload job.
        /// </summary>
        public static string CameraOffloadJobUpdated { get; } = "CameraOffloadJobUpdated";

        /// <summary>
        /// Name of the CameraOffloadJobRemoved method invoked by the Acquisition Run Updates hub to notify subscribers of a removal of a camera offload job.
        /// </summary>
        public static string CameraOffloadJobRemoved { get; } = "CameraOffloadJobRemoved";

        /// <summary>
        /// Name of the AcquisitionFileRegistered method invoked by the Acquisition Run Updates hub to notify subscribers of an acquisition file registration.
        /// </summary>
        public static string AcquisitionFileRegistered{ get; } = "AcquisitionFileRegistered";

        /// <summary>
        /// Get the First route path after V4 web base address of the SignalR hubs
        /// </summary>
        public static string SignalR4RoutePrefix { get; } = "CameraOffloadService/v4/hubs";

        /// <summary>
        /// Name of the SignalR Preparation Run Updates Hub
        /// </summary>
        public static string PreparationRunUpdatesHub { get; } = "PreparationRunUpdates";

        /// <summary>
        /// Name of the SignalR SubscribeToAllPreparationRuns Hub
        /// </summary>
        public static string SubscribeToAllPreparationRuns { get; } = "SubscribeToAllPreparationRuns";

        /// <summary>
        /// Name of the SignalR SubscribeToPreparationRuns Hub
        /// </summary>
        public static string SubscribeToPreparationRun { get; } = "SubscribeToPreparationRun";

        /// <summary>
        /// Name of the SignalR SubscribeToAllRegisterPreparationImages Hub
        /// </summary>
        public static string SubscribeToAllRegisterPreparationImages { get; } = "SubscribeToAllRegisterPreparationImages";

        /// <summary>
        /// Name of the SignalR SubscribeToRegisterPreparationImage Hub
        /// </summary>
        public static string SubscribeToRegisterPreparationImage { get; } = "SubscribeToRegisterPreparationImage";

        /// <summary>
        /// Name of the PreparationRunCreated method invoked by the Prepration Run Updates hub to notify subscribers of a new Preparation Run.
        /// </summary>
        public static string PreparationRunCreated { get; } = "PreparationRunCreated";

        /// <summary>
        /// Name of the PreparationRunUpdated method invoked by the Prepration Run Updates hub to notify subscribers of an update to a Preparation Run.
        /// </summary>
        public static string PreparationRunUpdated { get; } = "PreparationRunUpdated";

        /// <summary>
        /// Name of the PreparationRunRemoved method invoked by the Prepration Run Updates hub to notify subscribers of a removal of an Preparation Run.
        /// </summary>
        public static string PreparationRunRemoved { get; } = "PreparationRunRemoved";

        /// <summary>
        /// Name of the RegisterPreparationImageCreated method invoked by the Prepration Run Updates hub to notify subscribers of a new Register Preparation Image.
        /// </summary>
        public static string RegisterPreparationImageCreated { get; } = "RegisterPreparationImageCreated";

        /// <summary>
        /// Name of the RegisterPreparationImageUpdated method invoked by the Prepration Run Updates hub to notify subscribers of an update to a Register Preparation Image.
        /// </summary>
        public static string RegisterPreparationImageUpdated { get; } = "RegisterPreparationImageUpdated";

        /// <summary>
        /// Name of the RegisterPreparationImageRemoved method invoked by the Prepration Run Updates hub to notify subscribers of a removal of an Register Preparation Image.
        /// </summary>
        public static string RegisterPreparationImageRemoved { get; } = "RegisterPreparationImageRemoved";

        /// <summary>
        /// Name of the ZENVETO root storage path check Id.
        /// </summary>
        public static string ZENVETORootStoragePathCheckId { get; } = "ZENVETORootStoragePath";

        /// <summary>
        /// Name of the Gatan root storage paths check Id.
        /// </summary>
        public static string GatanRootStoragePathsCheckId { get; } = "GatanRootStoragePaths";

        //------------------------------------------------------------------------------------------

        #region Camera Offload Service API Routes
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// First route path after web base address of the Camera Offload Service operational endpoints.
        /// </summary>
        private const string COSWebAPIRoutePrefix = "CameraOffloadService/v1";

        /// <summary>
        /// First route path after web base address of the Camera Offload Service v4 operational endpoints.
        /// </summary>
        private const string COSWebAPI4RoutePrefix = "CameraOffloadService/v4";
        
        /// <summary>
        /// First route path after web base address of the Camera Offload Service v6 operational endpoints.
        /// </summary>
        private const string COSWebAPI6RoutePrefix = "CameraOffloadService/v6";

        /// <summary>
        /// First route path after web base address of the Camera Offload Service v7 operational endpoints.
        /// </summary>
        private const string COSWebAPI7RoutePrefix = "CameraOffloadService/v7";

        /// <summary>
        /// First route path after web base address of the Metadata Service operational endpoints.
        /// </summary>
        private const string MetadataWebAPIRoutePrefix = "MetadataService/v1";

        /// <summary>
        /// Camera Offload Service Info route path.
        /// </summary>
        private const string InfoRoute = "info";

        /// <summary>
        /// Preparation Run route path.
        /// </summary>
        private const string PreparationRunsRoute = "preparationruns";

        /// <summary>
        /// Register Preparation Image route path.
        /// </summary>
        private const string StartRegisterPreparationImagesRoute = "registerpreparationimages";

        /// <summary>
        /// Acquistion Run route path.
        /// </summary>
        private const string AcquisitionRunsRoute = "acquisitionruns";

        /// <summary>
        /// Acquistion Run Activity route path.
        /// </summary>
        private const string AcquisitionRunActivitiesRoute = "acquisitionrunactivities";

        /// <summary>
        /// Camera Offload Job route path.
        /// </summary>
        private const string CameraOffloadJobsRoute = "cameraoffloadjobs";

        /// <summary>
        /// Log file information route path.
        /// </summary>
        private const string LogFilesRoute = "logfiles";

        /// <summary>
        /// Configuration route path.
        /// </summary>
        private const string ConfigurationRoute = "configuration";

        /// <summary>
        /// Checks route path.
        /// </summary>
        private const string ChecksRoute = "checks";

        /// <summary>
        /// Metadata route path.
        /// </summary>
        private const string MetadataRoute = "metadata";

        /// <summary>
        /// Get the URL to information about the Camera Offload Service.
        /// </summary>
        /// <param name="serviceURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <returns>The URL to information about the Camera Offload Service.</returns>
        public static string GetCameraOffloadInfoRequestURL(string serviceURL)
        {
            return $"{serviceURL}/{COSWebAPIRoutePrefix}/{InfoRoute}";
        }

        /// <summary>
        /// Get the URL to start a new preparation run
        /// </summary>
        /// <param name="serviceURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <returns>The URL to start of a new preparation run.</returns>
        public static string GetStartPreparationRunRequestURL(string serviceURL)
        {
            // Preparation run routes all use the v4 prefix, so a start request posts to
            // "{serviceURL}/CameraOffloadService/v4/preparationruns".
            return $"{serviceURL}/{COSWebAPI4RoutePrefix}/{PreparationRunsRoute}";
        }

        /// <summary>
        /// Get the URL to keep the Preparation Run alive.
        /// </summary>
        /// <param name="serviceURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <param name="preparationRunId">The id of the preparation run.</param>
        /// <returns>The URL to keep the Preparation Run alive.</returns>
        public static string GetKeepPreparationRunAliveRequestURL(string serviceURL, string preparationRunId)
        {
            // Keep-alive, stop and get for a preparation run all build the same URL; the request
            // method is what tells them apart, so changing one route without the others splits
            // them.
            return $"{serviceURL}/{COSWebAPI4RoutePrefix}/{PreparationRunsRoute}/{preparationRunId}";
        }

        /// <summary>
        /// Get the URL to stop the Preparation Run.
        /// </summary>
        /// <param name="serviceURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <param name="preparationRunId">The id of the preparation run.</param>
        /// <returns>The URL to stop the Preparation Run.</returns>
        public static string GetStopPreparationRunRequestURL(string serviceURL, string preparationRunId)
        {
            // Same URL as the keep-alive and get routes; only the HTTP method chosen by the caller
            // differs.
            return $"{serviceURL}/{COSWebAPI4RoutePrefix}/{PreparationRunsRoute}/{preparationRunId}";
        }

        /// <summary>
        /// Returns the URL of one preparation run; it matches the keep-alive and stop URLs for the
        /// same id.
        /// </summary>
        public static string GetPreparationRunRequestURL(string serverURL, string preparationRunId)
        {
            // The id is inserted without escaping, so an id holding "/", "?" or "#" changes the
            // path or query of the result.
            return $"{serverURL}/{COSWebAPI4RoutePrefix}/{PreparationRunsRoute}/{preparationRunId}";
        }

        /// <summary>
        /// Get the URL to start a new Register Preparation Image.
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <returns>The URL to start of a new Register Preparation Image.</returns>
        public static string GetStartRegisterPreparationImageURL(string serverURL)
        {
            // The route name is reused for start, stop and get, so the start URL is the collection
            // root "…/v4/registerpreparationimages".
            return $"{serverURL}/{COSWebAPI4RoutePrefix}/{StartRegisterPreparationImagesRoute}";
        }

        /// <summary>
        /// Get the URL to stop the Register Preparation Image.
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <param name="registerPreparationImageId">The id of the Register Preparation Image.</param>
        /// <returns>The URL to stop the Register Preparation Image.</returns>
        public static string GetStopRegisterPreparationImageURL(string serverURL, string registerPreparationImageId)
        {
            // Stop and get share this URL; the request method is what selects the operation.
            return $"{serverURL}/{COSWebAPI4RoutePrefix}/{StartRegisterPreparationImagesRoute}/{registerPreparationImageId}";
        }

        /// <summary>
        /// Get the URL to the Register Preparation Image.
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <param name="registerPreparationImageId">The id of the Register Preparation Image.</param>
        /// <returns>The URL to the Register Preparation Image.</returns>
        public static string GetRegisterPreparationImageURL(string serverURL, string registerPreparationImageId)
        {
            return $"{serverURL}/{COSWebAPI4RoutePrefix}/{StartRegisterPreparationImagesRoute}/{registerPreparationImageId}";
        }

        /// <summary>
        /// Get the URL to start a new acquisition run.
        /// </summary>
        /// <param name="serviceURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <returns>The URL to start of a new acquisition run.</returns>
        public static string GetStartAcquisitionRunRequestURL(string serviceURL)
        {
            // Start and get for acquisition runs use v6, while keep-alive and stop below use v1;
            // the prefixes differ per operation and must match the server routes one by one.
            return $"{serviceURL}/{COSWebAPI6RoutePrefix}/{AcquisitionRunsRoute}";
        }

        /// <summary>
        /// Get the URL to keep the acquisition run alive.
        /// </summary>
        /// <param name="serviceURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <param name="acquisitionRunId">The id of the acquisition run.</param>
        /// <returns>The URL to acquisition run alive.</returns>
        public static string GetKeepAcquisitionRunAliveRequestURL(string serviceURL, string acquisitionRunId)
        {
            // Keep-alive goes to the v1 route, not the v6 route used to start the run, for example
            // "…/CameraOffloadService/v1/acquisitionruns/{id}".
            return $"{serviceURL}/{COSWebAPIRoutePrefix}/{AcquisitionRunsRoute}/{acquisitionRunId}";
        }

        /// <summary>
        /// Get the URL to stop the acquisition run.
        /// </summary>
        /// <param name="serviceURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <param name="acquisitionRunId">The id of the acquisition run.</param>
        /// <returns>The URL to acquisition run stop.</returns>
        public static string GetStopAcquisitionRunRequestURL(string serviceURL, string acquisitionRunId)
        {
            // Stop shares the v1 URL with keep-alive; only the request method separates them.
            return $"{serviceURL}/{COSWebAPIRoutePrefix}/{AcquisitionRunsRoute}/{acquisitionRunId}";
        }

        /// <summary>
        /// Get the URL of an acquisition run.
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <param name="acquisitionRunId">The id of the acquisition run.</param>
        /// <returns>The URL of an acquisition run.</returns>
        public static string GetAcquisitionRunRequestURL(string serverURL, string acquisitionRunId)
        {
            // Reading a run uses v6, so the URL differs from the keep-alive and stop URLs for the
            // same id.
            return $"{serverURL}/{COSWebAPI6RoutePrefix}/{AcquisitionRunsRoute}/{acquisitionRunId}";
        }

        /// <summary>
        /// Get the URL to start a new acquisition run activity.
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <returns>The URL to start of a new acquisition run activity.</returns>
        public static string GetStartAcquisitionRunActivityURL(string serverURL)
        {
            // Starting and reading an activity use v7, while stopping uses v6; each operation has
            // its own prefix.
            return $"{serverURL}/{COSWebAPI7RoutePrefix}/{AcquisitionRunActivitiesRoute}";
        }

        /// <summary>
        /// Get the URL to stop the acquisition run activity.
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <param name="acquisitionRunActivityId">The id of the acquisition run activity.</param>
        /// <returns>The URL to stop of the acquisition run activity.</returns>
        public static string GetStopAcquisitionRunActivityURL(string serverURL, string acquisitionRunActivityId)
        {
            // Stop uses the v6 prefix, unlike the v7 start and get routes for activities.
            return $"{serverURL}/{COSWebAPI6RoutePrefix}/{AcquisitionRunActivitiesRoute}/{acquisitionRunActivityId}";
        }

        /// <summary>
        /// Get the URL to the acquisition run activity.
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <param name="acquisitionRunActivityId">The id of the acquisition run activity.</param>
        /// <returns>The URL to acquisition run activity.</returns>
        public static string GetAcquisitionRunActivityRequestURL(string serverURL, string acquisitionRunActivityId)
        {
            // Reading an activity uses v7, matching the start route rather than the v6 stop route.
            return $"{serverURL}/{COSWebAPI7RoutePrefix}/{AcquisitionRunActivitiesRoute}/{acquisitionRunActivityId}";
        }

        /// <summary>
        /// Get the URL to start a new camera offload job.
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <returns>The URL to start of a new camera offload job.</returns>
        public static string GetStartCameraOffloadJobRequestURL(string serverURL)
        {
            // Job start and get use v6, while stop uses v1.
            return $"{serverURL}/{COSWebAPI6RoutePrefix}/{CameraOffloadJobsRoute}";
        }

        /// <summary>
        /// Get the URL to stop the camera offload job.
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <param name="cameraOffloadJobId">The id of the camera offload job.</param>
        /// <returns>The URL to stop a camera offload job.</returns>
        public static string GetStopCameraOffloadJobRequestURL(string serverURL, string cameraOffloadJobId)
        {
            // Stopping a job goes to the v1 route, so its URL differs from the v6 get URL for the
            // same id.
            return $"{serverURL}/{COSWebAPIRoutePrefix}/{CameraOffloadJobsRoute}/{cameraOffloadJobId}";
        }

        /// <summary>
        /// Get the URL to a camera offload job.
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <param name="cameraOffloadJobId">The id of the camera offload job.</param>
        /// <returns>The URL to camera offload job.</returns>
        public static string GetCameraOffloadJobRequestURL(string serverURL, string cameraOffloadJobId)
        {
            return $"{serverURL}/{COSWebAPI6RoutePrefix}/{CameraOffloadJobsRoute}/{cameraOffloadJobId}";
        }

        /// <summary>
        /// Get the URL to log file information.
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <returns>The URL to log file information.</returns>
        public static string GetLogFilesURL(string serverURL)
        {
            // Log files, configuration and info stay on v1.
            return $"{serverURL}/{COSWebAPIRoutePrefix}/{LogFilesRoute}";
        }

        /// <summary>
        /// Get the URL of the Camera Offload Service configuration.
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <returns>The URL to configuration of the Camera Offload Service.</returns>
        public static string GetConfigurationURL(string serverURL)
        {
            return $"{serverURL}/{COSWebAPIRoutePrefix}/{ConfigurationRoute}";
        }

        /// <summary>
        /// Get the URL to check the existence of the Root Storage Paths.
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <param name="checkGatan">Check the Gatan Root Storage Paths.</param>
        /// <returns>The URL to check the root storage paths.</returns>
        public static string GetCheckRootStoragePathsURL(string serverURL, bool checkGatan)
        {
            // The ZENVETO check is always requested; only the Gatan check is switched.
            // Interpolating a bool writes "True" or "False" with a capital letter, while the
            // ZENVETO value is written as lowercase "true", so the server has to read both
            // spellings.
            return $"{serverURL}/{COSWebAPI4RoutePrefix}/{ChecksRoute}?{ZENVETORootStoragePathCheckId}=true&{GatanRootStoragePathsCheckId}={checkGatan}";
        }

        /// <summary>
        /// Get the URL for the camera offload updates SignalR hub
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <returns>The URL for the camera offload updates SignalR hub.</returns>
        public static string GetCameraOffloadUpdatesURL(string serverURL)
        {
            // Gives "{serverURL}/CameraOffloadService/v1/hubs/CameraOffloadUpdates"; acquisition
            // runs, activities and offload jobs all share this one hub.
            return $"{serverURL}/{SignalRRoutePrefix}/{CameraOffloadUpdatesHub}";
        }

        //------------------------------------------------------------------------------------------

        #endregion

        #region Preparation run API
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Get the URL for the preparation Run Updates Signal R hub.
        /// </summary>
        /// <param name="serverURL">The web base address of the Camera Offload Service endpoint.</param>
        /// <returns>The URL for the preparation Run Updates Signal R hub.</returns>
        public static string GetPreparationRunUpdatesURL(string serverURL)
        {
            // Preparation runs and image registrations use a separate hub under the v4 hub prefix:
            // "…/CameraOffloadService/v4/hubs/PreparationRunUpdates".
            return $"{serverURL}/{SignalR4RoutePrefix}/{PreparationRunUpdatesHub}";;
        }

        //------------------------------------------------------------------------------------------

        #endregion Preparation run API

        #region Metadata Service API Routes
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Get the URL to information about the Metadata Service.
        /// </summary>
        /// <param name="serverURL">The web base address of the Metadata Service endpoint.</param>
        /// <returns>The URL to information about the Metadata Service.</returns>
        public static string GetMetadataInfoRequestURL(string serverURL)
        {
            // The Metadata Service has its own base address and prefix; the shared "info" route
            // gives "…/MetadataService/v1/info".
            return $"{serverURL}/{MetadataWebAPIRoutePrefix}/{InfoRoute}";
        }

        /// <summary>
        /// Get the URL to save metadata.
        /// </summary>
        /// <param name="serverURL">The web base address of the Metadata Service endpoint.</param>
        /// <returns>The URL to save metadata.</returns>
        public static string GetSaveMetadataRequestURL(string serverURL)
        {
            // Metadata is saved to the "metadata" route under the Metadata Service v1 prefix.
            return $"{serverURL}/{MetadataWebAPIRoutePrefix}/{MetadataRoute}";
        }

        //------------------------------------------------------------------------------------------
        #endregion

        /// <summary>
        /// The EER file extension.
        /// </summary>
        public static string EERExtension
        {
            get
            {
                // The extension is returned in lowercase with its leading dot, so any comparison
                // that should ignore case has to say so.
                return ".eer";
            }
        }
    }
}
