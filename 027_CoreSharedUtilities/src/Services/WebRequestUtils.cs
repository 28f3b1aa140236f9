using System;
using System.Net.Http;
using System.Threading.Tasks;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.FileAndDisk;

namespace Core.Shared.Utilities.Services
{
    public static class WebRequestUtils
    {
        private static HttpClient HttpClient { get; } = new HttpClient();

        /// <summary>
        /// Downloads a file. The format comes from the reply's content type; a failed request gives
        /// no bytes, and a content type that maps to no format gives Unknown.
        /// </summary>
        public static async Task<(FileFormat FileFormat, byte[] Bytes)> DownloadContentAsync(string url)
        {
            using (var response = await HttpClient.GetAsync(url))
            {
                if (!response.IsSuccessStatusCode)
                {
                    return (FileFormat.Unknown, null);
                }

                var bytes = await response.Content.ReadAsByteArrayAsync();
                var contentType = response.Content.Headers.ContentType?.MediaType;
                try
                {
                    return (FileFormatExtensions.FromContentType(contentType ?? string.Empty), bytes);
                }
                catch (ArgumentException)
                {
                    return (FileFormat.Unknown, bytes);
                }
            }
        }
    }
}
