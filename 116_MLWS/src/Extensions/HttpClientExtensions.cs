using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MLWS.Extensions
{
    public static class HttpClientExtensions
    {
        private const int BufferSize = 81920;

        /// <summary>
        /// Copies the reply of a GET into the target stream, reporting (received, total) as it
        /// goes; total is -1 when the server sends no length. Returns the file name the server
        /// gives, or an empty string.
        /// </summary>
        public static async Task<string> DownloadAsync(this HttpClient httpClient, string uri, Stream targetStream,
            IProgress<(long received, long total)> progress, CancellationToken cancellationToken, Action<string, long> downloadStartedAction)
        {
            using (var response = await httpClient.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                var fileName = response.Content.Headers.ContentDisposition?.FileName?.Trim('"') ?? string.Empty;
                var total = response.Content.Headers.ContentLength ?? -1;
                downloadStartedAction?.Invoke(fileName, total);

                using (var source = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                {
                    var buffer = new byte[BufferSize];
                    long received = 0;
                    int read;
                    while ((read = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken).ConfigureAwait(false)) > 0)
                    {
                        await targetStream.WriteAsync(buffer, 0, read, cancellationToken).ConfigureAwait(false);
                        received += read;
                        progress?.Report((received, total));
                    }
                }

                return fileName;
            }
        }
    }
}
