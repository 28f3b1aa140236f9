/*
 * Opens the response body of a relative URL on a shared HttpClient as a stream, returning once
 * headers arrive so the body can be read as it comes in.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ToolReadiness.Client.Interfaces;

namespace ToolReadiness.Client
{
    internal class HttpClientStreamReader : IHttpClientStreamReader
    {
        private readonly System.Net.Http.HttpClient _httpClient;

        public HttpClientStreamReader(System.Net.Http.HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public async Task<Stream> GetStreamAsync(string url, CancellationToken ct)
        {
            // A cancellation is retried in a loop when the caller's token is still live. Once ct
            // is cancelled, the TaskCanceledException propagates to the caller.
            while (true)
            {
                try
                {
                    return await ReadStreamAsync(url, ct);
                }
                catch (TaskCanceledException) when (!ct.IsCancellationRequested)
                {
                    // Ignore only if not externally cancelled
                }
            }
        }

        private async Task<Stream> ReadStreamAsync(string url, CancellationToken ct)
        {
            // The relative URI resolves against the client's BaseAddress. ResponseHeadersRead
            // returns before the body is buffered, so the stream yields data as the server sends
            // it.
            var response =
                await _httpClient.GetAsync(new System.Uri(url, System.UriKind.Relative),
                    System.Net.Http.HttpCompletionOption.ResponseHeadersRead, ct);

            return await response.Content.ReadAsStreamAsync();
        }
    }
}
