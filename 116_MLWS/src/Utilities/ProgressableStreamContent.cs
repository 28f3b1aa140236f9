/*
 * Lets an HttpClient upload report its progress. HttpClient calls SerializeToStreamAsync to write
 * the body, which copies the source chunk by chunk and reports the running total. TryComputeLength
 * gives HttpClient the body size when the source can seek.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace MLWS.Utilities
{
    /// <summary>
    /// Streams the source in chunks of the buffer size, reporting the bytes sent so far; the
    /// started and ended actions run around the transfer.
    /// </summary>
    public class ProgressableStreamContent : HttpContent
    {
        private readonly Stream _source;
        private readonly int _bufferSize;
        private readonly IProgress<long> _progress;
        private readonly Action _started;
        private readonly Action _ended;

        public ProgressableStreamContent(Stream source, int bufferSize, IProgress<long> progress, Action started, Action ended)
        {
            _source = source;
            _bufferSize = bufferSize;
            _progress = progress;
            _started = started;
            _ended = ended;
        }

        protected override async Task SerializeToStreamAsync(Stream stream, TransportContext context)
        {
            // Runs before the try, so if it throws, the ended action does not run.
            _started?.Invoke();
            try
            {
                var buffer = new byte[_bufferSize];
                long sent = 0;
                int read;
                while ((read = await _source.ReadAsync(buffer, 0, buffer.Length).ConfigureAwait(false)) > 0)
                {
                    await stream.WriteAsync(buffer, 0, read).ConfigureAwait(false);
                    sent += read;
                    // Reports the total, not the chunk: a 10000-byte source with a 4096-byte
                    // buffer reports 4096, 8192 and 10000.
                    _progress?.Report(sent);
                }
            }
            finally
            {
                _ended?.Invoke();
            }
        }

        protected override bool TryComputeLength(out long length)
        {
            // Gives the bytes from the current position to the end; a stream that can't seek gives
            // no length.
            length = _source.CanSeek ? _source.Length - _source.Position : -1;
            return _source.CanSeek;
        }
    }
}
