/*
 * Holds a configurable root storage path and checks whether the directory exists without letting a
 * slow or hung disk block the caller past a given timeout.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Interfaces.FileAndDisk;
using Core.Shared.Utilities.Resources;

namespace Core.Shared.Utilities.FileAndDisk
{
    public sealed class RootStoragePathProvider : IRootStoragePathProvider
    {
        public string RootStoragePath { get; set; }

        public Result RootStoragePathExists(TimeSpan ioTimeout)
        {
            try
            {
                // Directory.Exists runs on the thread pool so the wait can be bounded. It returns
                // false, rather than throwing, for a null path or a path it cannot access.
                Task<bool> task = Task.Run(() =>
                                           {
                                               return System.IO.Directory.Exists(RootStoragePath);
                                           });

                // On timeout, the existence check keeps running in the background and the result
                // is a timeout failure naming the path.
                if (!task.Wait(ioTimeout))
                {
                    return Result.Fail(Messages.CheckAccessTimeout.FormatInvariant(RootStoragePath));
                }

                return task.GetSafeResult()
                    ? Result.Ok()
                    : Result.Fail(Messages.RootStoragePathNotAvailable.FormatInvariant(RootStoragePath));
            }
            catch (Exception e)
            {
                // Exceptions raised while starting or waiting on the check are reported as a
                // failure that carries the path and the exception message.
                return Result.Fail(Messages.RootStoragePathNotAvailableWithException.FormatInvariant(RootStoragePath, e.Message));
            }
        }
    }
}
