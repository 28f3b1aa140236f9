using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace ToolReadiness.Client.Interfaces
{
    /// <summary>
    /// Opens a long-lived response stream, such as the server-sent event stream.
    /// </summary>
    public interface IHttpClientStreamReader
    {
        Task<Stream> GetStreamAsync(string url, CancellationToken ct);
    }
}
