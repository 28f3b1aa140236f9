/*
 * Holds the settings for a file copy: how the source and destination files are shared while open,
 * the buffer size, and how many retries to make and how long to wait between them.
 */
using System.IO;

namespace Core.Shared.Utilities.Interfaces.FileAndDisk
{
    public sealed class FileCopyConfiguration
    {
        /// <summary>
        /// 4096 * 128 gives 524288 bytes, which is 512 KiB.
        /// </summary>
        private const int DefaultBufferSize = 4096*128;
        private const uint DefaultRetryLimit = 3;
        private const uint DefaultRetryElapsedMilliseconds = 2000;

        public FileShare SourceShareMode { get; set; }

        public FileShare DestinationShareMode { get; set; }

        public int BufferSize { get; set; } = DefaultBufferSize;

        public uint RetryLimit { get; set; } = DefaultRetryLimit;

        public uint RetryElapsedMilliseconds { get; set; } = DefaultRetryElapsedMilliseconds;
    }
}
