using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Core.Shared.DMPProxies.Interfaces
{
    /// <summary>
    /// JSON requests to the data-management server with a bearer access token. A reply that is no
    /// success throws.
    /// </summary>
    public interface IDMPHttpClient
    {
        Task<T> Get<T>(string url, string accessToken, TimeSpan timeout = default);

        /// <summary>
        /// Posts the body as JSON and returns the reply as JSON text.
        /// </summary>
        Task<string> Post<TBody>(TBody body, string url, string accessToken, TimeSpan timeout = default);

        Task<TResponse> Post<TResponse, TBody>(TBody body, string url, string accessToken, TimeSpan timeout = default);

        /// <summary>
        /// Posts without a body; the values go as request headers.
        /// </summary>
        Task<TResponse> Post<TResponse>(string url, string accessToken, IDictionary<string, string> headers, TimeSpan timeout = default);

        Task Patch<TBody>(TBody body, string url, string accessToken, TimeSpan timeout = default);

        Task Delete(string url, string accessToken, TimeSpan timeout = default);
    }
}
