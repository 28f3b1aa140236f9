using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Core.Shared.Utilities.Interfaces.FileAndDisk;

namespace Core.Shared.Utilities.FileAndDisk
{
    public sealed class StreamCopyService : IFileCopyService
    {
        private IRetryService Retry { get; }
        private FileCopyConfiguration Configuration { get; }

        public StreamCopyService(IRetryService retry, FileCopyConfiguration configuration)
        {
            Retry = retry;
            Configuration = configuration;
        }

        /// <summary>
        /// Copies with two buffers so the next read overlaps the pending write. Returns the total
        /// number of bytes written.
        /// </summary>
        public async Task<long> CopyAsync(FileItem source, FileItem destination, IProgress<long>? progress, CancellationToken cancellationToken)
        {
            // An overlapped operation may return immediately, so we want to give caller a chance to process this cancellation request

            cancellationToken.ThrowIfCancellationRequested();

            // Two buffers are required: the buffer being written must not be refilled until its
            // write completes.
            byte[][] buffers = new[] {new byte[Configuration.BufferSize], new byte[Configuration.BufferSize]};
            int bufferIndex = 0;
            long totalBytesWritten = 0;

            using (Stream input = await Retry.OpenAsync(source.FilePath, cancellationToken).ConfigureAwait(false))
            using (Stream output = await Retry.CreateAsync(destination.FilePath, cancellationToken))
            {
                // no write is pending yet
                Task writeTask = Task.CompletedTask;

                int bytesRead;
                // A read of 0 bytes ends the loop, so an empty source produces an empty
                // destination and returns 0.
                while ((bytesRead = await Retry.ReadAsync(input, buffers[bufferIndex], cancellationToken)) > 0)
                {
                    // wait for the former write
                    await writeTask;

                    // count the bytes of the next write
                    totalBytesWritten += bytesRead;

                    // report progress
                    progress?.Report(totalBytesWritten);

                    // An unbuffered write may return immediately, so we want to give caller a chance to process this cancellation request
                    cancellationToken.ThrowIfCancellationRequested();

                    // Starts the write without awaiting; it is awaited at the top of the next
                    // iteration, before its buffer can be reused.
                    writeTask = Retry.WriteAsync(output, buffers[bufferIndex], bytesRead, cancellationToken);

                    // flip buffers
                    bufferIndex = (bufferIndex + 1) % 2;
                }

                // wait for the last write
                await writeTask;
            }

            // Counts bytes handed to writes; every write has been awaited by this point.
            return totalBytesWritten;
        }
    }
}
