/*
 * Declares a settable root storage path and an existence check bounded by an I/O timeout.
 */
using System;

namespace Core.Shared.Utilities.Interfaces.FileAndDisk
{
    public interface IRootStoragePathProvider
    {
        string RootStoragePath { get; set; }

        Result RootStoragePathExists(TimeSpan ioTimeout);
    }
}
