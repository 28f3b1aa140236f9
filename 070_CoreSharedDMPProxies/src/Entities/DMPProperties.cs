using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Interfaces;
using Core.Shared.Utilities.Extensions;

namespace Core.Shared.DMPProxies.Entities
{
    /// <summary>
    /// In DMP each file is a csv file, which has first column named: Index or Timestamp.
    /// The headings in a file are called properties, which are each in its own right/column.
    /// </summary>
    public sealed class DMPProperties : IDMPProperties
    {
        private IDMPHttpClient DMPHttpClient { get; }
        private string EndpointUrl { get; }

        public DMPProperties(IDMPHttpClient dmpHttpClient, string endpointUrl)
        {
            DMPHttpClient = dmpHttpClient.ThrowWhenNull(nameof(dmpHttpClient));
            EndpointUrl = endpointUrl;
        }

        /// <summary>
        /// Does not check versions.
        /// </summary>
        public Task<IReadOnlyDictionary<string, string>> GetVersionsAsync(TimeSpan timeout = default)
        {
            var versions = new Dictionary<string, string>()
            {
                { Constants.DMPEntityService, Utilities.Constants.Unknown }
            };
            return Task.FromResult<IReadOnlyDictionary<string, string>>(versions);
        }

        public async Task SendPropertiesAsync(PropertiesModel properties, string accessToken, TimeSpan timeout = default)
        {
            await DMPHttpClient.Post(properties, EndpointUrl, accessToken, timeout);
        }
    }
}
