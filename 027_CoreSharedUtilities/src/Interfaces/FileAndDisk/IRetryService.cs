/*
 * Declares asynchronous open, create, read and write on streams, each cancellable. The retry
 * behaviour belongs to implementations.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Shared.Utilities.Interfaces.FileAndDisk
{
    /// <summary>
    /// File stream operations that are retried on failure.
    /// </summary>
    public interface IRetryService
    {
        Task<Stream> OpenAsync(string path, CancellationToken cancellationToken);

        Task<Stream> CreateAsync(string path, CancellationToken cancellationToken);

        Task<int> ReadAsync(Stream input, byte[] buffer, CancellationToken cancellationToken);

        /// <summary>
        /// The int that ReadAsync returns can serve as this count, so a copy loop can reuse one
        /// buffer and write only its filled part.
        /// </summary>
        Task WriteAsync(Stream output, byte[] buffer, int count, CancellationToken cancellationToken);
    }
}
