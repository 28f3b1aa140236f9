using System;


namespace Core.Shared.Utilities.Extensions
{
   using Interfaces;
   using Interfaces.FileAndDisk;
   using Interfaces.Logging;
   using Interfaces.Performance;
   using Resources;


   /// <summary>
   /// Root storage extensions for the <see cref="IRootStoragePathProvider"/>.
   /// </summary>
   public static class RootStorageProviderExtensions
   {
      /// <summary>
      /// Checks read/write access on the root storage provider.
      /// </summary>
      /// <param name="rootStoragePathProvider">The root storage path provider.</param>
      /// <param name="performanceMeasurements">The performance measurements.</param>
      /// <param name="timeout">The time-out that may not be exceeded in doing the read/write access check.</param>
      /// <param name="logMessage">The log message.</param>
      /// <returns>The result of the check.</returns>
      public static Result HasReadWriteAccess(this IRootStoragePathProvider rootStoragePathProvider,
         IPerformanceMeasurements performanceMeasurements,
         TimeSpan timeout,
         ILogMessage logMessage = null)
      {
         var path = rootStoragePathProvider.RootStoragePath;
         // The measurement covers the wait, so it lasts at most about the time-out when the check
         // hangs.
         using(performanceMeasurements.StartDisposableMeasurement(PerformanceItems.CheckReadWriteAccess, path))
         {
            var task = Utilities.FileAndDisk.FileUtils.HasReadWriteAccessAsync(path, logMessage);

            // On time-out the access check keeps running in the background and its outcome is
            // ignored. A faulted task makes Wait throw an AggregateException.
            return task.Wait(timeout)
               ? task.GetSafeResult()
               : Result.Fail(Messages.CheckAccessTimeout.FormatInvariant(path));
         }
      }
   }
}
