/*
 * Reads free disk space for a path through an IFreeSpaceProvider within a time limit and returns
 * only the free byte count. Each call is recorded as a performance measurement.
 */
using System;
using System.Threading.Tasks;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Interfaces.FileAndDisk;
using Core.Shared.Utilities.Interfaces.Performance;
using Core.Shared.Utilities.Resources;

namespace Core.Shared.Utilities.Extensions
{
    public static class FreeSpaceProviderExtensions
    {
        public static Result<ulong> GetAvailableStorageSpace(this IFreeSpaceProvider freeSpaceProvider,
                                                             IPerformanceMeasurements performanceMeasurements, string path, TimeSpan timeout)
        {
            // The measurement is disposed when the method returns, so it covers the success, error
            // and timeout paths alike.
            using var _ = performanceMeasurements.StartDisposableMeasurement(PerformanceItems.RefreshAvailableStorageSpace, path);
            Task<Result<FreeSpace>> getFreeSpaceTask = freeSpaceProvider.GetFreeSpaceAsync(path);

            // Wait blocks the calling thread. On timeout a failure Result is returned while the
            // provider task keeps running unobserved. A faulted task makes Wait throw rather than
            // return false.
            if (!getFreeSpaceTask.Wait(timeout))
            {
                return Result.Fail<ulong>(Messages.FreeSpaceTimeout.FormatInvariant(path));
            }

            var freeSpaceResult = getFreeSpaceTask.GetSafeResult();
            // A provider failure passes its error through unchanged. On success, only
            // TotalNumberOfFreeBytes is kept.
            return !freeSpaceResult.IsSuccess
                ? Result.Fail<ulong>(freeSpaceResult.Error)
                : Result.Ok(freeSpaceResult.Value.TotalNumberOfFreeBytes);
        }
    }
}
