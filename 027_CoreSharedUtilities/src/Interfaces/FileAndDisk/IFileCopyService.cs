/*
 * Declares an asynchronous copy from one file item to another that reports long-valued progress,
 * can be cancelled and returns a long.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Shared.Utilities.Interfaces.FileAndDisk
{
    public interface IFileCopyService
    {
        Task<long> CopyAsync(FileItem source, FileItem destination, IProgress<long> progress, CancellationToken cancellationToken);
    }
}
