/*
 * Declares JSON calls for DELETE, GET, PATCH, POST and PUT. Each takes an expected status and a
 * timeout, and the timeout defaults to TimeSpan.Zero. Only GET, PATCH and POST hand back a typed
 * value.
 */
using System;
using System.Net;
using System.Threading.Tasks;

namespace Core.Shared.Utilities.Interfaces.Services
{
    /// <summary>
    /// JSON over HTTP; a reply with another status than the expected one throws.
    /// </summary>
    public interface IHttpClientService
    {
        Task DeleteAsync(string url, HttpStatusCode expectedStatusCode = HttpStatusCode.NoContent, TimeSpan timeout = default);

        Task DeleteAsync<T>(string url, T value, HttpStatusCode expectedStatusCode = HttpStatusCode.NoContent, TimeSpan timeout = default) where T : class;

        Task<T> GetAsync<T>(string url, HttpStatusCode expectedStatusCode = HttpStatusCode.OK, TimeSpan timeout = default) where T : class;

        Task<T> PatchAsync<T>(string url, T value, HttpStatusCode expectedStatusCode = HttpStatusCode.OK, TimeSpan timeout = default) where T : class;

        /// <summary>
        /// POST expects 201 Created by default, so a server that answers 200 fails unless the
        /// caller passes HttpStatusCode.OK.
        /// </summary>
        Task<T> PostAsync<T>(string url, T value, HttpStatusCode expectedStatusCode = HttpStatusCode.Created, TimeSpan timeout = default) where T : class;

        Task PutAsync<T>(string url, T value, HttpStatusCode expectedStatusCode = HttpStatusCode.OK, TimeSpan timeout = default) where T : class;
    }
}
