/*
 * Shared base for the entity proxies: it keeps an HTTP client and an endpoint URL, and turns
 * list-all, list-by-parent and single-item reads into GET requests whose responses are
 * deserialized into T. Subclasses either rename the parent query parameter through
 * FormatGetByParentUrl or replace an operation with one that throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Interfaces;
using Core.Shared.Utilities;
using Core.Shared.Utilities.Extensions;

namespace Core.Shared.DMPProxies.Entities
{
    public class DMPEntityBase<T> : IDMPEntity<T> where T : EntityBaseModel
    {
        protected IDMPHttpClient DMPHttpClient { get; }
        protected string EndpointUrl { get; }

        protected DMPEntityBase(IDMPHttpClient dmpHttpClient, string endpointUrl)
        {
            DMPHttpClient = dmpHttpClient.ThrowWhenNull(nameof(dmpHttpClient));
            EndpointUrl = endpointUrl;
        }

        protected virtual string FormatGetByParentUrl(string parentId)
        {
            // With EndpointUrl E and parentId 7 the request goes to E?parentId=7; parentId is
            // appended as given, without encoding.
            return EndpointUrl + "?parentId=" + parentId;
        }

        /// <summary>
        /// Base implementation does not check versions. However derived classes can override this behavior.
        /// </summary>
        public virtual Task<IReadOnlyDictionary<string, string>> GetVersionsAsync(TimeSpan timeout = default)
        {
            // No request is made and the timeout is ignored, so the single entry always reports
            // the entity service version as unknown.
            var versions = new Dictionary<string, string>()
            {
                {Constants.DMPEntityService, Utilities.Constants.Unknown}
            };
            return Task.FromResult<IReadOnlyDictionary<string, string>>(versions);
        }

        public virtual async Task<ICollection<T>> GetByParentAsync(string accessToken, string parentId, TimeSpan timeout = default)
        {
            return await DMPHttpClient.Get<ICollection<T>>(FormatGetByParentUrl(parentId), accessToken, timeout);
        }

        public virtual async Task<ICollection<T>> GetAllAsync(string accessToken, TimeSpan timeout = default)
        {
            return await DMPHttpClient.Get<ICollection<T>>(EndpointUrl, accessToken, timeout);
        }

        public virtual async Task<T> GetAsync(string accessToken, string id, TimeSpan timeout = default)
        {
            // A single item is addressed by path, so id 15 gives EndpointUrl/15.
            return await DMPHttpClient.Get<T>(EndpointUrl + "/" + id, accessToken, timeout);
        }
    }
}
