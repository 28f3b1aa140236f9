/*
 * HttpClient overloads for GET, POST, PUT, PATCH and DELETE that take a per-request timeout. Each
 * builds an HttpRequestMessage, attaches any content, applies the timeout through SetTimeout only
 * when it is not the default zero TimeSpan, and sends the request with SendAsync. The request is
 * disposed when the method finishes, after the response has arrived, and the caller owns the
 * returned response.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Core.Shared.Utilities.Extensions
{
    public static class HttpClientExtensions
    {
        public static async Task<HttpResponseMessage> GetAsync(this HttpClient client, string requestUri, TimeSpan timeout)
        {
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUri);

            // A default (zero) timeout means none is set on the request, leaving the client's own
            // behavior in place.
            if (timeout != default)
            {
                request.SetTimeout(timeout);
            }

            return await client.SendAsync(request);
        }

        public static async Task<HttpResponseMessage> PostAsync(this HttpClient client, string requestUri, HttpContent content, TimeSpan timeout)
        {
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUri);
            // The content is handed to the request and is disposed together with it when the
            // method ends, so it cannot be reused for a later call.
            request.Content = content;

            if (timeout != default)
            {
                request.SetTimeout(timeout);
            }

            return await client.SendAsync(request);
        }

        public static async Task<HttpResponseMessage> PutAsync(this HttpClient client, string requestUri, HttpContent content, TimeSpan timeout)
        {
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Put, requestUri);
            request.Content = content;

            if (timeout != default)
            {
                request.SetTimeout(timeout);
            }

            return await client.SendAsync(request);
        }

        public static async Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri, HttpContent content, TimeSpan timeout)
        {
            using HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri);
            request.Content = content;

            if (timeout != default)
            {
                request.SetTimeout(timeout);
            }

            return await client.SendAsync(request);
        }

        public static async Task<HttpResponseMessage> DeleteAsync(this HttpClient client, string requestUri, TimeSpan timeout)
        {
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, requestUri);

            if (timeout != default)
            {
                request.SetTimeout(timeout);
            }

            return await client.SendAsync(request);
        }

        /// <summary>
        /// This overload sends a DELETE request with a body, which the timeout-only DeleteAsync
        /// overload cannot do.
        /// </summary>
        public static async Task<HttpResponseMessage> DeleteAsync(this HttpClient client, string requestUri, HttpContent content, TimeSpan timeout)
        {
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, requestUri);
            request.Content = content;

            if (timeout != default)
            {
                request.SetTimeout(timeout);
            }

            return await client.SendAsync(request);
        }
    }
}
