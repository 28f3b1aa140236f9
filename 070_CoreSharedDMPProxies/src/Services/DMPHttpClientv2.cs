/*
 * Implements the V2 client interface by forwarding each call unchanged to a DMPHttpClient it
 * creates and owns. V2 requests therefore get the same bearer header, timeout rule and
 * status-to-exception mapping as V1.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.Interfaces;

namespace Core.Shared.DMPProxies.Services
{
    /// <summary>
    /// The HTTP client of the DMP V2 proxies: JSON requests with the user's bearer token, as the V1 client sends them.
    /// </summary>
    public sealed class DMPHttpClientv2 : IDMPHttpClientv2, IDisposable
    {
        /// <summary>
        /// Built around its own new HttpClient, since this class has no constructor that takes one.
        /// Dispose releases it.
        /// </summary>
        private DMPHttpClient Client { get; } = new DMPHttpClient();

        public Task<T> Get<T>(string url, string accessToken, TimeSpan timeout = default) => Client.Get<T>(url, accessToken, timeout);

        public Task<string> Post<TBody>(TBody body, string url, string accessToken, TimeSpan timeout = default) => Client.Post(body, url, accessToken, timeout);

        public Task<TResponse> Post<TResponse, TBody>(TBody body, string url, string accessToken, TimeSpan timeout = default)
            => Client.Post<TResponse, TBody>(body, url, accessToken, timeout);

        public Task<TResponse> Post<TResponse>(string url, string accessToken, IDictionary<string, string> headers, TimeSpan timeout = default)
            => Client.Post<TResponse>(url, accessToken, headers, timeout);

        public Task Patch<TBody>(TBody body, string url, string accessToken, TimeSpan timeout = default) => Client.Patch(body, url, accessToken, timeout);

        public Task Delete(string url, string accessToken, TimeSpan timeout = default) => Client.Delete(url, accessToken, timeout);

        public void Dispose() => Client.Dispose();
    }
}
