/*
 * Sends JSON requests with a bearer token through one HttpClient and returns the replies as text
 * or as deserialized objects. Every public method goes through SendAsync. SendAsync builds the
 * request, applies the optional per-call timeout, reads the whole body, and maps failing status
 * codes to exceptions before anything is returned. The typed methods then parse that text with
 * Json.NET. Dispose releases the held HttpClient, including one passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.Exceptions;
using Core.Shared.DMPProxies.Interfaces;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.FileAndDisk;
using Newtonsoft.Json;

namespace Core.Shared.DMPProxies.Services
{
    /// <summary>
    /// HTTP client of the data-management server (v1 entity and offload APIs). A refused token
    /// throws DMPAuthorizationException, a refused request DMPBadRequestException, and any other
    /// failed status HttpRequestException.
    /// </summary>
    public sealed class DMPHttpClient : IDMPHttpClient, IDisposable
    {
        private HttpClient HttpClient { get; }

        public DMPHttpClient() : this(new HttpClient())
        {
        }

        public DMPHttpClient(HttpClient httpClient)
        {
            HttpClient = httpClient.ThrowWhenNull(nameof(httpClient));
        }

        /// <summary>
        /// This also disposes an HttpClient passed in from outside, so that client must not be used
        /// elsewhere afterwards.
        /// </summary>
        public void Dispose()
        {
            HttpClient.Dispose();
        }

        public async Task<T> Get<T>(string url, string accessToken, TimeSpan timeout = default)
        {
            var json = await SendAsync(HttpMethod.Get, url, accessToken, null, null, timeout);
            return JsonConvert.DeserializeObject<T>(json);
        }

        public Task<string> Post<TBody>(TBody body, string url, string accessToken, TimeSpan timeout = default)
        {
            return SendAsync(HttpMethod.Post, url, accessToken, CreateContent(body), null, timeout);
        }

        public async Task<TResponse> Post<TResponse, TBody>(TBody body, string url, string accessToken, TimeSpan timeout = default)
        {
            // Reuses the string Post so the status checks run once, then parses the reply text as
            // TResponse.
            var json = await Post(body, url, accessToken, timeout);
            return JsonConvert.DeserializeObject<TResponse>(json);
        }

        /// <summary>
        /// No content is sent. The given headers are added to the request without validation.
        /// </summary>
        public async Task<TResponse> Post<TResponse>(string url, string accessToken, IDictionary<string, string> headers, TimeSpan timeout = default)
        {
            var json = await SendAsync(HttpMethod.Post, url, accessToken, null, headers, timeout);
            return JsonConvert.DeserializeObject<TResponse>(json);
        }

        public Task Patch<TBody>(TBody body, string url, string accessToken, TimeSpan timeout = default)
        {
            // Patch and Delete complete only after the status checks; their reply bodies are read
            // and discarded.
            return SendAsync(new HttpMethod("PATCH"), url, accessToken, CreateContent(body), null, timeout);
        }

        public Task Delete(string url, string accessToken, TimeSpan timeout = default)
        {
            return SendAsync(HttpMethod.Delete, url, accessToken, null, null, timeout);
        }

        private static HttpContent CreateContent<TBody>(TBody body)
        {
            // Serializes the body with Json.NET default settings and sends it as UTF-8 with the
            // content type that FileFormat.Json yields.
            return new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, FileFormat.Json.ToContentType());
        }

        /// <summary>
        /// A zero timeout leaves the client's own timeout in force. Returns the reply body.
        /// </summary>
        private async Task<string> SendAsync(HttpMethod method, string url, string accessToken, HttpContent content,
                                             IDictionary<string, string> headers, TimeSpan timeout)
        {
            // A positive timeout cancels the send after that span. A zero or negative timeout uses
            // a source that never fires, so HttpClient.Timeout applies. HttpClient buffers the
            // body by default, so the span covers the download too.
            using (var cancellation = timeout > TimeSpan.Zero ? new CancellationTokenSource(timeout) : new CancellationTokenSource())
            using (var request = new HttpRequestMessage(method, url) { Content = content })
            {
                // Set on every request. A null token still produces a Bearer scheme with no
                // parameter.
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(FileFormat.Json.ToContentType()));
                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        // TryAddWithoutValidation skips format checks. A name that belongs among
                        // content headers is not added to request headers, and the call returns
                        // false.
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }

                using (var response = await HttpClient.SendAsync(request, cancellation.Token))
                {
                    // The body is read before the status checks so that it can go into the
                    // exception message.
                    var body = response.Content == null ? string.Empty : await response.Content.ReadAsStringAsync();
                    // 401 and 403 become DMPAuthorizationException, and 400 becomes
                    // DMPBadRequestException. These are checked before the generic test so they do
                    // not end up as HttpRequestException. For example, a GET that returns 404 Not
                    // Found with body "x" throws HttpRequestException "GET url: 404 Not Found x".
                    switch (response.StatusCode)
                    {
                        case HttpStatusCode.Unauthorized:
                        case HttpStatusCode.Forbidden:
                            throw new DMPAuthorizationException($"{method} {url}: {(int)response.StatusCode} {response.ReasonPhrase} {body}");
                        case HttpStatusCode.BadRequest:
                            throw new DMPBadRequestException($"{method} {url}: {(int)response.StatusCode} {response.ReasonPhrase} {body}");
                    }

                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException($"{method} {url}: {(int)response.StatusCode} {response.ReasonPhrase} {body}");
                    }

                    // The body of any success reply is returned, possibly empty.
                    return body;
                }
            }
        }
    }
}
