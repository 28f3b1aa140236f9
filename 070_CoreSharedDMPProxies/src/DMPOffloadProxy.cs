/*
 * Sends offload requests over HTTP to a DMP service: it starts a job on a dataset, registers files
 * that belong to that job, and stops the job. The job id returned by StartJobAsync is what
 * RegisterFileAsync and StopJobAsync take. Each request URL is built from the service base URL and
 * a fixed endpoint name, and the access token and timeout pass straight through to the injected
 * HTTP client. Version lookup returns a fixed unknown entry without contacting the service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Exceptions;
using Core.Shared.DMPProxies.Interfaces;
using Core.Shared.Utilities;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.FileAndDisk;
using Core.Shared.Utilities.Interfaces.Logging;
using Core.Shared.Utilities.Logging;

namespace Core.Shared.DMPProxies
{
    public sealed class DMPOffloadProxy : IDMPOffload
    {
        /// <summary>
        /// These are the form field keys sent when registering a file; the endpoint names below are
        /// appended to ServiceUrl.
        /// </summary>
        private const string JobIdKey      = "JobId";
        private const string ExtensionKey  = "Extension";
        private const string NameKey       = "Name";
        private const string PathKey       = "Path";
        private const string JobsEndpoint  = "jobs";
        private const string FilesEndpoint = "files";

        private ILogMessage                       Log            { get; }
        private string                            ServiceUrl     { get; }
        private IDMPHttpClient                    DMPHttpClient  { get; }

        /// <summary>
        /// A null or empty serviceUrl throws ArgumentException with the parameter name as its
        /// message. A missing log is replaced by NoLogMessage, so later Log calls need no null
        /// checks.
        /// </summary>
        public DMPOffloadProxy(string serviceUrl, IDMPHttpClient dmpHttpClient, ILogMessage log = null)
        {
            if (string.IsNullOrEmpty(serviceUrl))
            {
                throw new ArgumentException(nameof(serviceUrl));
            }

            ServiceUrl     = serviceUrl;
            DMPHttpClient  = dmpHttpClient.ThrowWhenNull(nameof(dmpHttpClient));
            Log            = log ?? new NoLogMessage();
        }

        /// <inheritdoc />
        public Task<IReadOnlyDictionary<string, string>> GetVersionsAsync(TimeSpan timeout = default) => Task.FromResult<IReadOnlyDictionary<string, string>>(new Dictionary<string, string> {{ Constants.DMPImportService, Utilities.Constants.Unknown } });

        /// <summary>
        /// A null response object raises DMPBadRequestException. A response whose Id is null or
        /// empty yields an empty string, so callers never get null here.
        /// </summary>
        public async Task<string> StartJobAsync(int dataSetId, string[] processors, string accessToken, TimeSpan timeout = default)
        {
            JobModelResponse response = await StartJobAtDMPAsync(dataSetId, processors, accessToken, timeout);
            if (response == null)
            {
                throw new DMPBadRequestException("Did not get a valid response object back.");
            }

            return string.IsNullOrEmpty(response.Id) ? string.Empty : response.Id;
        }

        /// <summary>
        /// Returns the EntityId of the stored file record, which the service assigns; a null
        /// response raises DMPBadRequestException.
        /// </summary>
        public async Task<int> RegisterFileAsync(string jobId, string relativePath, string accessToken, TimeSpan timeout = default)
        {
            StoredDMPFile response = await RegisterFileToDMPAsync(jobId, relativePath, accessToken, timeout);
            if (response == null)
            {
                throw new DMPBadRequestException("Did not get a valid response object back.");
            }

            return response.EntityId;
        }

        /// <summary>
        /// With no job id, only a warning is logged and no request is sent; otherwise a DELETE goes
        /// to the jobs endpoint for that id.
        /// </summary>
        public async Task StopJobAsync(string jobId, string accessToken, TimeSpan timeout = default)
        {
            if (string.IsNullOrEmpty(jobId))
            {
                Log.Warning("Error while stopping acquisition run. No ID was provided.");
                return;
            }

            await DMPHttpClient.Delete(GetEndpointUrl(JobsEndpoint, jobId), accessToken, timeout);
        }

        /// <summary>
        /// All four fields are derived from relativePath except JobId; Name uses
        /// Path.GetFileNameWithoutExtension, so directories and the extension are dropped from it.
        /// </summary>
        private async Task<StoredDMPFile> RegisterFileToDMPAsync(string jobId, string relativePath, string accessToken, TimeSpan timeout = default)
        {
            return await DMPHttpClient.Post<StoredDMPFile>(
                GetEndpointUrl(FilesEndpoint),
                accessToken,
                new Dictionary<string, string>
                {
                    {JobIdKey,     jobId},
                    {ExtensionKey, FileUtils.GetExtensionWithoutDot(relativePath)},
                    {NameKey,      Path.GetFileNameWithoutExtension(relativePath)},
                    {PathKey,      FileUtils.ToUnix(relativePath)}
                },
                timeout
            );
        }

        /// <summary>
        /// The job always targets a dataset and is of the offload type. Processors is set only when
        /// the array is non-null and non-empty; otherwise the model keeps its default.
        /// </summary>
        private async Task<JobModelResponse> StartJobAtDMPAsync(int dataSetId, string[] processors, string accessToken, TimeSpan timeout = default)
        {
            var job = new JobModel
            {
                EntityId   = dataSetId,
                EntityType = EntityTypes.Dataset,
                Type       = JobTypes.Offload
            };

            if (processors != null && processors.Any())
            {
                job.Processors = processors;
            }

            return await DMPHttpClient.Post<JobModelResponse, JobModel>(job, GetEndpointUrl(JobsEndpoint), accessToken, timeout);
        }

        /// <summary>
        /// A null, empty or whitespace id gives the plain endpoint URL, for example base/jobs. A
        /// real id is appended as a further segment, for example base/jobs/abc.
        /// </summary>
        private string GetEndpointUrl(string endpoint, string id = null)
        {
            if (!string.IsNullOrWhiteSpace(id))
            {
                return $"{ServiceUrl}/{endpoint}/{id}";
            }

            return $"{ServiceUrl}/{endpoint}";
        }
    }
}
