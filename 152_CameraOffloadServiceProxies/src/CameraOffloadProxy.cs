/*
 * Calls the camera offload service's web API at a URL built from a host name and a port. It reads
 * the service's information, configuration and storage-path check, downloads its log files, and
 * starts, keeps alive, reads and stops preparation runs, preparation image registrations,
 * acquisition runs, run activities and offload jobs. Each request URL comes from a Constants
 * helper over ServiceUrl. Every call except the log download goes through HttpClientExecutor with
 * the expected status fixed: GET 200 OK, POST 201 Created, PATCH 200 OK, DELETE 204 No Content.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.AcquisitionRunActivity;
using CameraOffloadService.Interfaces.CameraOffloadInfo;
using CameraOffloadService.Interfaces.CameraOffloadJob;
using CameraOffloadService.Interfaces.PreparationImage;
using CameraOffloadService.Interfaces.PreparationRun;
using Core.Shared.Interfaces.Checks;
using Core.Shared.Utilities.Interfaces.Services;

namespace CameraOffloadService.Proxies
{
    /// <summary>
    /// The camera offload service's web API: its information, configuration and checks, its preparation runs and its
    /// acquisition runs with their activities and offload jobs. Starting posts, keeping alive patches, stopping deletes.
    /// </summary>
    public sealed class CameraOffloadProxy : ProxyBase, ICameraOffload, ICameraOffloadAcquisitionRun, ICameraOffloadPreparationRun, IDisposable
    {
        private string ServiceUrl { get; }

        public CameraOffloadProxy(IHttpClientService httpClientService, string hostName, uint portNumber) : base(httpClientService)
        {
            // ServiceUrl is fixed at construction, and every request URL below is built from it on
            // each call.
            ServiceUrl = Core.Shared.Utilities.Constants.GetServiceURL(hostName, portNumber);
        }

        /// <summary>
        /// Both views answer this same object, typed as the preparation run or the acquisition run
        /// interface.
        /// </summary>
        public ICameraOffloadPreparationRun PreparationRun => this;
        public ICameraOffloadAcquisitionRun AcquisitionRun => this;

        public Task<CameraOffloadInfoModel> GetCameraOffloadInfoAsync(TimeSpan timeout = default)
            => Get<CameraOffloadInfoModel>(Constants.GetCameraOffloadInfoRequestURL(ServiceUrl), timeout);

        /// <summary>
        /// Saves the service's log files, as the zip file it answers, in the target folder; answers the file's path.
        /// </summary>
        public async Task<string> GetLogFilesAsync(string targetPath)
        {
            // The file is named after Constants.CameraOffloadService with ".zip" added and sits
            // directly in targetPath. File.Create replaces any file already there.
            var path = Path.Combine(targetPath, Constants.CameraOffloadService + ".zip");
            // This request uses a fresh HttpClient rather than HttpClientService, so it takes no
            // timeout. GetStreamAsync itself throws on a non-success status.
            using (var client = new HttpClient())
            using (var stream = await client.GetStreamAsync(Constants.GetLogFilesURL(ServiceUrl)))
            using (var file = File.Create(path))
            {
                // The using blocks close the file and the response stream before the path is
                // returned, so the caller can open the zip at once.
                await stream.CopyToAsync(file);
            }

            return path;
        }

        public Task<ConfigurationModel> GetConfigurationAsync(TimeSpan timeout = default)
            => Get<ConfigurationModel>(Constants.GetConfigurationURL(ServiceUrl), timeout);

        /// <summary>
        /// checkGatan goes into the URL built by Constants, and the answer is read as a
        /// ServiceCheck with 200 OK expected.
        /// </summary>
        public Task<ServiceCheck> CheckRootStoragePathsAsync(bool checkGatan, TimeSpan timeout = default)
            => Get<ServiceCheck>(Constants.GetCheckRootStoragePathsURL(ServiceUrl, checkGatan), timeout);

        /// <summary>
        /// The answer is read as the same type as the sent parameters. The job schedulers read the
        /// new job's id from that answered object.
        /// </summary>
        public Task<StartPreparationRunParameters> StartPreparationRunAsync(StartPreparationRunParameters parameters, TimeSpan timeout = default)
            => Post(Constants.GetStartPreparationRunRequestURL(ServiceUrl), parameters, timeout);

        /// <summary>
        /// The run id goes into the URL, the message is sent as the body, and the answered message
        /// is returned.
        /// </summary>
        public Task<KeepAliveMessage> KeepPreparationRunAliveAsync(string preparationRunId, KeepAliveMessage keepAliveMessage, TimeSpan timeout = default)
            => Patch(Constants.GetKeepPreparationRunAliveRequestURL(ServiceUrl, preparationRunId), keepAliveMessage, timeout);

        public Task StopPreparationRunAsync(string preparationRunId, TimeSpan timeout = default)
            => Delete(Constants.GetStopPreparationRunRequestURL(ServiceUrl, preparationRunId), timeout);

        public Task<PreparationRunModel> GetPreparationRunAsync(string preparationRunId, TimeSpan timeout = default)
            => Get<PreparationRunModel>(Constants.GetPreparationRunRequestURL(ServiceUrl, preparationRunId), timeout);

        public Task<StartRegisterPreparationImageParameters> StartRegisterPreparationImageAsync(StartRegisterPreparationImageParameters parameters, TimeSpan timeout = default)
            => Post(Constants.GetStartRegisterPreparationImageURL(ServiceUrl), parameters, timeout);

        public Task StopRegisterPreparationImageAsync(string registerPreparationImageId, TimeSpan timeout = default)
            => Delete(Constants.GetStopRegisterPreparationImageURL(ServiceUrl, registerPreparationImageId), timeout);

        public Task<RegisterPreparationImageModel> GetRegisterPreparationImageAsync(string registerPreparationImageId, TimeSpan timeout = default)
            => Get<RegisterPreparationImageModel>(Constants.GetRegisterPreparationImageURL(ServiceUrl, registerPreparationImageId), timeout);

        public Task<StartAcquisitionRunParameters6> StartAcquisitionRunAsync(StartAcquisitionRunParameters6 parameters, TimeSpan timeout = default)
            => Post(Constants.GetStartAcquisitionRunRequestURL(ServiceUrl), parameters, timeout);

        public Task<KeepAliveMessage> KeepAcquisitionRunAliveAsync(string acquisitionRunId, KeepAliveMessage keepAliveMessage, TimeSpan timeout = default)
            => Patch(Constants.GetKeepAcquisitionRunAliveRequestURL(ServiceUrl, acquisitionRunId), keepAliveMessage, timeout);

        public Task StopAcquisitionRunAsync(string acquisitionRunId, TimeSpan timeout = default)
            => Delete(Constants.GetStopAcquisitionRunRequestURL(ServiceUrl, acquisitionRunId), timeout);

        public Task<AcquisitionRunModel6> GetAcquisitionRunAsync(string acquisitionRunId, TimeSpan timeout = default)
            => Get<AcquisitionRunModel6>(Constants.GetAcquisitionRunRequestURL(ServiceUrl, acquisitionRunId), timeout);

        public Task<StartAcquisitionRunActivityParameters2> StartAcquisitionRunActivityAsync(StartAcquisitionRunActivityParameters2 parameters, TimeSpan timeout = default)
            => Post(Constants.GetStartAcquisitionRunActivityURL(ServiceUrl), parameters, timeout);

        /// <summary>
        /// Unlike the Delete helper, this stop sends parameters as the body of the DELETE request,
        /// so it calls HttpClientService directly and expects 204 No Content.
        /// </summary>
        public Task StopAcquisitionRunActivityAsync(string acquisitionRunActivityId, StopAcquisitionRunActivityParameters parameters, TimeSpan timeout = default)
            => HttpClientExecutor(async () =>
            {
                await HttpClientService.DeleteAsync(Constants.GetStopAcquisitionRunActivityURL(ServiceUrl, acquisitionRunActivityId), parameters, HttpStatusCode.NoContent, timeout);
                // Callers of this method get a plain Task.
                return true;
            });

        public Task<AcquisitionRunActivityModel2> GetAcquisitionRunActivityAsync(string acquisitionRunActivityId, TimeSpan timeout = default)
            => Get<AcquisitionRunActivityModel2>(Constants.GetAcquisitionRunActivityRequestURL(ServiceUrl, acquisitionRunActivityId), timeout);

        public Task<StartCameraOffloadJobParameters6> StartCameraOffloadJobAsync(StartCameraOffloadJobParameters6 parameters, TimeSpan timeout = default)
            => Post(Constants.GetStartCameraOffloadJobRequestURL(ServiceUrl), parameters, timeout);

        public Task StopCameraOffloadJobAsync(string cameraOffloadJobId, TimeSpan timeout = default)
            => Delete(Constants.GetStopCameraOffloadJobRequestURL(ServiceUrl, cameraOffloadJobId), timeout);

        public Task<CameraOffloadJobModel6> GetCameraOffloadJobAsync(string cameraOffloadJobId, TimeSpan timeout = default)
            => Get<CameraOffloadJobModel6>(Constants.GetCameraOffloadJobRequestURL(ServiceUrl, cameraOffloadJobId), timeout);

        /// <summary>
        /// Disposes the IHttpClientService passed to the constructor when it is IDisposable, so
        /// that service must not be used after this proxy is disposed.
        /// </summary>
        public void Dispose()
        {
            (HttpClientService as IDisposable)?.Dispose();
        }

        /// <summary>
        /// The helpers differ only in HTTP method and expected status, and a default timeout is
        /// handed on unchanged.
        /// </summary>
        private Task<T> Get<T>(string url, TimeSpan timeout) where T : class
            => HttpClientExecutor(() => HttpClientService.GetAsync<T>(url, HttpStatusCode.OK, timeout));

        /// <summary>
        /// Post and Patch send value as the body and answer a T of the same type.
        /// </summary>
        private Task<T> Post<T>(string url, T value, TimeSpan timeout) where T : class
            => HttpClientExecutor(() => HttpClientService.PostAsync(url, value, HttpStatusCode.Created, timeout));

        private Task<T> Patch<T>(string url, T value, TimeSpan timeout) where T : class
            => HttpClientExecutor(() => HttpClientService.PatchAsync(url, value, HttpStatusCode.OK, timeout));

        private Task Delete(string url, TimeSpan timeout)
            => HttpClientExecutor(async () =>
            {
                // A 204 answer has no body to read, so the lambda returns true only to give the
                // delegate a result.
                await HttpClientService.DeleteAsync(url, HttpStatusCode.NoContent, timeout);
                return true;
            });
    }
}
