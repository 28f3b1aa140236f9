using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.MetadataInfo;
using CameraOffloadService.Interfaces.MetadataJob;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Core.Shared.Utilities.Services;
using Core.Shared.Utilities.Interfaces.Services;

namespace CameraOffloadService.Proxies
{
    /// <summary>
    /// Provides proxy methods to interact with metadata service, which retrieves and saves to file.
    /// </summary>
    public sealed class MetadataProxy : ProxyBase, IMetadata
    {
        /// <summary>
        /// Gets the service URL.
        /// </summary>
        private string ServiceUrl { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MetadataProxy"/> class.
        /// </summary>
        /// <param name="httpClientService">A <see cref="IHttpClientService"/> instance.</param>
        /// <param name="hostName">The host name.</param>
        /// <param name="portNumber">The port number.</param>
        public MetadataProxy(IHttpClientService httpClientService, string hostName, UInt32 portNumber)
        : base(httpClientService) => ServiceUrl = Core.Shared.Utilities.Constants.GetServiceURL(hostName, portNumber);

        /// <summary>
        /// Validates the save arguments.
        /// </summary>
        /// <param name="metadataParameters">The metadata job parameters.</param>
        private static void ValidateArguments(MetadataJobParameters metadataParameters)
        {
            // Validation runs before any HTTP call, so a bad argument throws synchronously from
            // SaveMetadataAsync instead of faulting the returned task.
            if (metadataParameters == null)
            {
                throw new ArgumentNullException(nameof(metadataParameters));
            }

            // An empty EntityId is rejected the same as null, and both are reported as
            // ArgumentNullException against the whole parameter object.
            if (String.IsNullOrEmpty(metadataParameters.EntityId))
            {
                throw new ArgumentNullException(nameof(metadataParameters), $"{nameof(metadataParameters)}.{nameof(metadataParameters.EntityId)} can not be null or empty");
            }

            // This null check must come before the Any() call below, which would otherwise throw
            // on a null Metadata instead of giving a clear message.
            if (metadataParameters.Metadata == null)
            {
                throw new ArgumentNullException(nameof(metadataParameters), $"{nameof(metadataParameters)}.{nameof(metadataParameters.Metadata)} can not be null");
            }

            // A non-null but empty Metadata collection is an ArgumentException rather than
            // ArgumentNullException, so callers catching only the null case will not see it.
            if (!metadataParameters.Metadata.Any())
            {
                throw new ArgumentException($"{nameof(metadataParameters)}.{nameof(metadataParameters.Metadata)} properties are missing.", nameof(metadataParameters));
            }
        }

        /// <inheritdoc />
        public Task<MetadataInfoModel> GetInfoAsync(TimeSpan timeout = default)
            => HttpClientExecutor(() =>
                HttpClientService.GetAsync<MetadataInfoModel>(
                    Constants.GetMetadataInfoRequestURL(ServiceUrl),
                    HttpStatusCode.OK,
                    timeout
                )
            );

        /// <inheritdoc />
        public Task SaveMetadataAsync(MetadataJobParameters metadataParameters, TimeSpan timeout = default)
        {
            // Validate arguments
            ValidateArguments(metadataParameters);

            // Execute
            return HttpClientExecutor(() =>
                HttpClientService.PostAsync<MetadataJobParameters>(
                    Constants.GetSaveMetadataRequestURL(ServiceUrl),
                    metadataParameters,
                    HttpStatusCode.Accepted,
                    timeout
                )
            );
        }
    }
}
