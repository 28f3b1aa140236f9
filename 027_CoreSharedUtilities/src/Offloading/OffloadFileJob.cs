/*
 * Runs one copy, move or delete of a single file as a job. The constructor resolves absolute paths
 * and, when needed, the source size. Start posts the matching procedure to the dispatcher, and
 * that procedure checks prerequisites, copies through the file copy service and reports through
 * Finished. Progress callbacks and Finished share state under a lock, and a flag keeps progress
 * from overwriting final values. Finished invokes the completion callback and then signals an
 * event that Dispose waits on after cancelling. Failures travel as Result values with logged
 * messages rather than as exceptions.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Core.Shared.Interfaces.Offloading;
using Core.Shared.Utilities.Dispose;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.FileAndDisk;
using Core.Shared.Utilities.Formatters;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Interfaces.Dispatcher;
using Core.Shared.Utilities.Interfaces.FileAndDisk;
using Core.Shared.Utilities.Interfaces.Logging;
using Core.Shared.Utilities.Interfaces.Performance;
using Core.Shared.Utilities.Logging;
using Core.Shared.Utilities.Resources;

namespace Core.Shared.Utilities.Offloading
{
   public sealed class OffloadFileJob : DisposableObjectBase, IOffloadJob
   {
      public OffloadFileJob(
         IPerformanceMeasurements performanceMeasurements,
         IDispatcher dispatcher,
         IFreeSpaceProvider freeSpaceProvider,
         IFileCopyService fileCopyService,
         TimeSpan ioTimeout,
         OffloadFileParameters parameters,
         string sourceRootStoragePath,
         string targetRootStoragePath,
         Action<(string jobId, OffloadStatus status)> completedCallback = null)
      {
         PerformanceMeasurements = performanceMeasurements;
         Dispatcher = dispatcher;
         FreeSpaceProvider = freeSpaceProvider;
         FileCopyService = fileCopyService;
         IoTimeout = ioTimeout;

         JobId = parameters.JobId;
         CameraId = parameters.CameraId;
         AcquisitionId = parameters.AcquisitionId;
         OffloadAction = parameters.OffloadAction;
         RelativeSourceLocation = parameters.RelativeSourceLocation;
         RelativeTargetLocation = parameters.RelativeTargetLocation;
         AbsoluteSourceLocation = parameters.AbsoluteSourceLocation;
         AbsoluteTargetLocation = parameters.AbsoluteTargetLocation;
         SizeInBytes = parameters.SizeInBytes;
         TargetRootStoragePath = targetRootStoragePath;
         CompletedCallback = completedCallback;

         // A given absolute location wins. Otherwise root and relative parts are combined, e.g.
         // root D:\store and relative cam1\a.raw give D:\store\cam1\a.raw, and a failure leaves an
         // empty string.
         AbsoluteSourceLocation = string.IsNullOrEmpty(AbsoluteSourceLocation)
            ? GetAbsolutePath(sourceRootStoragePath, RelativeSourceLocation)
            : AbsoluteSourceLocation;
         AbsoluteTargetLocation = string.IsNullOrEmpty(AbsoluteTargetLocation)
            ? GetAbsolutePath(TargetRootStoragePath, RelativeTargetLocation)
            : AbsoluteTargetLocation;

         // The size is measured only when it was not supplied, the action needs it and source and
         // target differ. If measuring fails or times out, SizeInBytes stays 0, so the free space
         // check later needs 0 bytes and an existing target only counts as present when it is also
         // 0 bytes long.
         if (SizeInBytes == 0 && OffloadAction.NeedsSizeInBytes() && !AreSourceAndTargetTheSame)
         {
            var sizeResult = GetSize(AbsoluteSourceLocation, IoTimeout);
            if (sizeResult.IsSuccess)
            {
               SizeInBytes = sizeResult.Value;
            }
         }

         Status = OffloadStatus.Scheduled;
         CreatedAtUtc = DateTimeZone.HighResolutionDateTime.NowInUtc;
      }

      /// <inheritdoc />
      protected override void Dispose(bool disposing)
      {
         if (IsDisposed)
         {
            return;
         }

         if (disposing)
         {
            // Cancelling first lets a running copy, which uses this token, stop before the wait
            // below.
            CancellationTokenSource.Cancel();

            // A job that was never started never sets CopyFinished, so the wait is skipped for it.
            if (LatencyMeasurement != null && !CopyFinished.Wait(TimeSpan.FromSeconds(30)))
            {
               Log.Warning(Messages.CanNotAbortFileCopy.FormatInvariant(AbsoluteTargetLocation));
            }

            CancellationTokenSource.Dispose();
            CopyFinished.Dispose();
         }

         base.Dispose(disposing);
      }

      public void Refresh()
      {
         // nothing to do for refresh
      }

      public void Start()
      {
         // The latency measurement spans from here until the posted procedure starts on the
         // dispatcher; each procedure stops it as its first step.
         LatencyMeasurement =
            PerformanceMeasurements.StartMeasurement(
               PerformanceItems.OffloadFileJobStartLatency, RelativeTargetLocation);

         switch (OffloadAction)
         {
            case OffloadAction.Copy:
               Dispatcher.Post(CopyProcedure);
               break;

            case OffloadAction.Move:
               Dispatcher.Post(MoveProcedure);
               break;

            case OffloadAction.Delete:
               Dispatcher.Post(DeleteProcedure);
               break;

            // No procedure is posted and Finished is not called here, so neither the completion
            // callback nor CopyFinished is triggered for this case.
            default:
               Status = OffloadStatus.Failed;
               Log.Error(Messages.PropertyValueIsNotSupported.FormatInvariant(
                  nameof(OffloadAction), OffloadAction.ToString()));
               break;
         }
      }

      public void Stop()
      {
         // Only cancels the token handed to the file copy service; Status is left to Finished.
         CancellationTokenSource.Cancel();
      }

      /// <summary>
      /// Moves by copying and then deleting the source. The source is deleted only after a
      /// successful copy, and only while the target can be opened, so a failure at any step leaves
      /// the source in place.
      /// </summary>
      private void MoveProcedure()
      {
         LatencyMeasurement.Stop();

         StartedAtUtc = DateTimeZone.HighResolutionDateTime.NowInUtc;
         PerformanceMeasurement = PerformanceMeasurements.StartMeasurement(
            PerformanceItems.OffloadFileJobMoveFile, RelativeTargetLocation);

         Status = OffloadStatus.Running;

         if (AreSourceAndTargetTheSame)
         {
            FinishWithSourceAndTargetBeingTheSame();
            return;
         }

         var prerequisites = EnsureFileRelocationPrerequisites();
         if (prerequisites.IsFailure)
         {
            Finished(OffloadStatus.Failed, 0, prerequisites.Error);
            return;
         }

         // The target already holds a file of the expected size. The move is reported finished
         // with 0 bytes, and the source is not deleted.
         if (!prerequisites.Value)
         {
            Finished(OffloadStatus.Finished, 0, string.Empty);
            return;
         }

         var copyResult = CopyFile();
         if (copyResult.IsFailure)
         {
            Finished(OffloadStatus.Failed, 0, copyResult.Error);
            return;
         }

         // The target is held open while the source is deleted; if the target cannot be opened,
         // the source stays.
         var deleteResult = DeleteFileSafe(AbsoluteSourceLocation, AbsoluteTargetLocation);
         if (deleteResult.IsFailure)
         {
            // The copied byte count is still reported, because the target was written even though
            // the source remains.
            Finished(OffloadStatus.Failed, copyResult.Value, deleteResult.Error);
            return;
         }

         Finished(OffloadStatus.Finished, copyResult.Value, string.Empty);
      }

      /// <summary>
      /// Follows the same steps as MoveProcedure without deleting the source.
      /// </summary>
      private void CopyProcedure()
      {
         LatencyMeasurement.Stop();

         StartedAtUtc = DateTimeZone.HighResolutionDateTime.NowInUtc;
         PerformanceMeasurement = PerformanceMeasurements.StartMeasurement(
            PerformanceItems.OffloadFileJobCopyFile, RelativeTargetLocation);

         Status = OffloadStatus.Running;

         if (AreSourceAndTargetTheSame)
         {
            FinishWithSourceAndTargetBeingTheSame();
            return;
         }

         var prerequisites = EnsureFileRelocationPrerequisites();
         if (prerequisites.IsFailure)
         {
            Finished(OffloadStatus.Failed, 0, prerequisites.Error);
            return;
         }

         // Unlike MoveProcedure, an already present target is reported with SizeInBytes rather
         // than 0.
         if (!prerequisites.Value)
         {
            Finished(OffloadStatus.Finished, SizeInBytes, string.Empty);
            return;
         }

         var copyResult = CopyFile();
         if (copyResult.IsFailure)
         {
            Finished(OffloadStatus.Failed, 0, copyResult.Error);
            return;
         }

         Finished(OffloadStatus.Finished, copyResult.Value, string.Empty);
      }

      /// <summary>
      /// Deletes the source directly, without the prerequisite checks or the same-path test of the
      /// other procedures. Its measurement is keyed by the absolute source path instead of the
      /// relative target.
      /// </summary>
      private void DeleteProcedure()
      {
         LatencyMeasurement.Stop();

         StartedAtUtc = DateTimeZone.HighResolutionDateTime.NowInUtc;
         PerformanceMeasurement = PerformanceMeasurements.StartMeasurement(
            PerformanceItems.OffloadFileJobDeleteFile, AbsoluteSourceLocation);

         Status = OffloadStatus.Running;

         var deletionResult = DeleteFile(AbsoluteSourceLocation);
         if (deletionResult.IsFailure)
         {
            Finished(OffloadStatus.Failed, 0, deletionResult.Error);
            return;
         }

         Finished(OffloadStatus.Finished, 0, string.Empty);
      }

      /// <summary>
      /// Reached when both absolute paths name the same file as judged by CompareIgnoreCase.
      /// Nothing is copied, and the outcome depends only on whether that one file exists.
      /// </summary>
      private void FinishWithSourceAndTargetBeingTheSame()
      {
         if (File.Exists(AbsoluteTargetLocation))
         {
            Log.Information(Messages.SourceAndTargetAreEqualSkippingCopy.FormatInvariant(AbsoluteTargetLocation));
            Finished(OffloadStatus.Finished, SizeInBytes, string.Empty);
         }
         else
         {
            var message = Messages.SourceAndTargetAreEqualButTargetIsMissing.FormatInvariant(AbsoluteTargetLocation);
            Log.Warning(message);
            Finished(OffloadStatus.Failed, 0, message);
         }
      }

      /// <summary>
      /// Returns true when the copy should proceed, false when an existing target of the expected
      /// size makes it unnecessary, and a failure otherwise. The checks run in this order: source,
      /// target root, existing target, free space, target directory. So an already present target
      /// is accepted without needing free space, and no directory is created for it.
      /// </summary>
      private Result<bool> EnsureFileRelocationPrerequisites()
      {
         var result = CheckSourceFileExists(AbsoluteSourceLocation);
         if (result.IsFailure)
         {
            return Result.Fail<bool>(result.Error);
         }

         result = CheckRootStoragePathExists(TargetRootStoragePath);
         if (result.IsFailure)
         {
            return Result.Fail<bool>(result.Error);
         }

         var targetFileExistsResult =
            CheckTargetFileExists(AbsoluteTargetLocation, SizeInBytes, IoTimeout);
         if (targetFileExistsResult.IsFailure)
         {
            return Result.Fail<bool>(targetFileExistsResult.Error);
         }

         if (targetFileExistsResult.Value)
         {
            return Result.Ok(false);
         }

         result = CheckEnoughFreeSpace(TargetRootStoragePath, SizeInBytes);
         if (result.IsFailure)
         {
            return Result.Fail<bool>(result.Error);
         }

         result = CreateDirectoryFromPath(AbsoluteTargetLocation);
         if (result.IsFailure)
         {
            return Result.Fail<bool>(result.Error);
         }

         return Result.Ok(true);
      }

      /// <summary>
      /// The dispatcher thread blocks on the asynchronous copy through GetAwaiter().GetResult(), so
      /// an exception thrown by the copy reaches the catch below as itself rather than wrapped in
      /// an AggregateException.
      /// </summary>
      private Result<long> CopyFile()
      {
         var bytesCopied = 0L;

         try
         {
            var sourceFile = FileItem.Create(AbsoluteSourceLocation);
            var targetFile = FileItem.Create(AbsoluteTargetLocation);

            var stopwatch = Stopwatch.StartNew();

            bytesCopied = FileCopyService.CopyAsync(
                  sourceFile, targetFile, new Progress<long>(OnProgress),
                  CancellationTokenSource.Token)
               .GetAwaiter().GetResult();

            stopwatch.Stop();

            // Average throughput in bytes per second, e.g. 200,000,000 bytes in 4 seconds gives
            // 50,000,000.
            var avg = (ulong)(bytesCopied / stopwatch.Elapsed.TotalSeconds);

            Log.Information(Messages.CopySuccessfull.FormatInvariant(
               Path.GetFileName(AbsoluteTargetLocation),
               SizeFormatter.Format(bytesCopied),
               SizeFormatter.Format(avg)));

            return Result.Ok(bytesCopied);
         }
         catch (Exception exception)
         {
            Log.Error(Messages.CanNotCopyFile.FormatInvariant(
               AbsoluteSourceLocation, AbsoluteTargetLocation,
               Environment.NewLine, exception.ToString()));

            // A partial target is removed only if it exists, and only while the source
            // can be opened.
            if (File.Exists(AbsoluteTargetLocation))
            {
               DeleteFileSafe(AbsoluteTargetLocation, AbsoluteSourceLocation);
            }

            return Result.Fail<long>(exception.ToString());
         }
      }

      /// <summary>
      /// Turns a failed combination into an empty string; GetAbsoluteLocation has already logged
      /// the error.
      /// </summary>
      private static string GetAbsolutePath(string rootStoragePath, string relativePath)
      {
         var pathResult = GetAbsoluteLocation(rootStoragePath, relativePath);
         return pathResult.IsFailure
            ? string.Empty
            : pathResult.Value;
      }

      private static Result<string> GetAbsoluteLocation(string rootStoragePath, string relativeLocation)
      {
         try
         {
            // The root must be rooted so that the combined path is absolute.
            if (!Path.IsPathRooted(rootStoragePath))
            {
               throw new ArgumentException(Messages.PathIsNotRooted.FormatInvariant(rootStoragePath));
            }

            // A rooted relative part is rejected because Path.Combine would return it unchanged
            // and drop the storage root.
            if (Path.IsPathRooted(relativeLocation))
            {
               throw new ArgumentException(Messages.PathIsRooted.FormatInvariant(relativeLocation));
            }

            return Result.Ok(Path.Combine(rootStoragePath, relativeLocation));
         }
         catch (Exception exception)
         {
            // Both ArgumentExceptions above, and anything thrown by the Path methods, end here as
            // one logged failure.
            var message = Messages.CanNotSetAbsoluteLocation.FormatInvariant(
               rootStoragePath, relativeLocation, Environment.NewLine, exception.ToString());

            Log.Error(message);

            return Result.Fail<string>(message);
         }
      }

      private static Result CheckRootStoragePathExists(string path)
      {
         try
         {
            if (Directory.Exists(path))
            {
               return Result.Ok();
            }

            var message = Messages.PathDoesNotExist.FormatInvariant(path);
            Log.Error(message);
            return Result.Fail(message);
         }
         catch (Exception exception)
         {
            var message = Messages.CanNotCheckPath.FormatInvariant(path, Environment.NewLine, exception.ToString());
            Log.Error(message);
            return Result.Fail(message);
         }
      }

      private static Result CheckSourceFileExists(string file)
      {
         try
         {
            if (File.Exists(file))
            {
               return Result.Ok();
            }

            var message = Messages.PathDoesNotExist.FormatInvariant(file);
            Log.Error(message);
            return Result.Fail(message);
         }
         catch (Exception exception)
         {
            var message = Messages.CanNotCheckPath.FormatInvariant(file, Environment.NewLine, exception.ToString());
            Log.Error(message);
            return Result.Fail(message);
         }
      }

      /// <summary>
      /// Passes only when the provider succeeds and reports at least the needed bytes. A provider
      /// failure passes its own error through; otherwise the message states the free and needed
      /// sizes. With SizeInBytes 0, any successful reading is enough.
      /// </summary>
      private Result CheckEnoughFreeSpace(string path, long spaceNeededInBytes)
      {
         var freeSpace = FreeSpaceProvider.GetAvailableStorageSpace(PerformanceMeasurements, path, IoTimeout);

         if (freeSpace.IsSuccess && freeSpace.Value >= (ulong)spaceNeededInBytes)
         {
            return Result.Ok();
         }

         var message = freeSpace.IsFailure
            ? freeSpace.Error
            : Messages.NotEnoughStorageSpace.FormatInvariant(
               SizeFormatter.Format(freeSpace.Value),
               SizeFormatter.Format(spaceNeededInBytes));

         Log.Error(message);
         return Result.Fail(message);
      }

      /// <summary>
      /// Reports true only for a file that exists with exactly the expected size. A file of another
      /// size yields false, so the copy goes ahead toward that path.
      /// </summary>
      private Result<bool> CheckTargetFileExists(string file, long expectedSize, TimeSpan timeout)
      {
         try
         {
            if (!File.Exists(file))
            {
               return Result.Ok(false);
            }
            
            if (GetSize(file, timeout).Value != expectedSize)
            {
               return Result.Ok(false);
            }

            Log.Information(Messages.FileAreadyPresentSkippingCopy.FormatInvariant(file));
            return Result.Ok(true);
         }
         catch (Exception exception)
         {
            var message = Messages.CanNotCheckPath.FormatInvariant(file, Environment.NewLine, exception.ToString());
            Log.Error(message);
            return Result.Fail<bool>(message);
         }
      }

      private static Result CreateDirectoryFromPath(string path)
      {
         var directoryResult = GetDirectoryFromPath(path);

         if (directoryResult.IsFailure)
         {
            return Result.Fail(directoryResult.Error);
         }

         return CreateDirectory(directoryResult.Value);
      }

      private static Result CreateDirectory(string directory)
      {
         try
         {
            Directory.CreateDirectory(directory);
            return Result.Ok();
         }
         catch (Exception exception)
         {
            var message = Messages.CanNotCreateDirectory.FormatInvariant(
               directory, Environment.NewLine, exception.ToString());

            Log.Error(message);

            return Result.Fail(message);
         }
      }

      /// <summary>
      /// Path.GetDirectoryName gives null for a root such as C:\ and an empty string for a bare
      /// name such as a.raw; both become a logged failure.
      /// </summary>
      private static Result<string> GetDirectoryFromPath(string path)
      {
         try
         {
            var directory = Path.GetDirectoryName(path);

            if (string.IsNullOrEmpty(directory))
            {
               throw new ArgumentException(nameof(path));
            }

            return Result.Ok(directory);
         }
         catch (Exception exception)
         {
            var message = Messages.CanNotRetrieveDirectoryFromPath.FormatInvariant(
               path, Environment.NewLine, exception.ToString());

            Log.Error(message);

            return Result.Fail<string>(message);
         }
      }

      /// <summary>
      /// Waits at most the timeout for the asynchronous size query, and logs and fails on timeout.
      /// The measurement covers only the wait, because it is disposed when the using block ends.
      /// </summary>
      private Result<long> GetSize(string file, TimeSpan timeout)
      {
         using (PerformanceMeasurements.StartDisposableMeasurement(
            PerformanceItems.GetFileSize, file))
         {
            var task = FileUtils.GetFileSizeAsync(file);

            if (task.Wait(timeout))
            {
               return task.GetSafeResult();
            }
         }

         var message = Messages.CanNotDetermineFileSize.FormatInvariant(
            file, Environment.NewLine, Messages.Timeout);

         Log.Error(message);

         return Result.Fail<long>(message);
      }

      /// <summary>
      /// Logs a failed deletion as a warning and hands the same result back to the caller.
      /// </summary>
      private static Result DeleteFile(string file)
      {
         var result = FileUtils.DeleteFile(file);

         if (result.IsFailure)
         {
            Log.Warning(Messages.CanNotDeleteFile.FormatInvariant(
               file, Environment.NewLine, result.Error));
         }

         return result;
      }

      /// <summary>
      /// Opens fileToLock and keeps it open while fileToDelete is deleted, so nothing is deleted
      /// unless the other file can be opened. It is used after a move (delete source, hold target)
      /// and after a failed copy (delete target, hold source).
      /// </summary>
      private static Result DeleteFileSafe(string fileToDelete, string fileToLock)
      {
         var fileResult = OpenFile(fileToLock);
         if (!fileResult.IsSuccess)
         {
            return Result.Fail(fileResult.Error);
         }

         using (fileResult.Value)
         {
            if (DeleteFile(fileToDelete).IsSuccess)
            {
               return Result.Ok();
            }

            var message = Messages.CanNotSafeDeleteFile.FormatInvariant(fileToDelete, fileToLock);
            Log.Warning(message);
            return Result.Fail(message);
         }
      }

      /// <summary>
      /// FileMode.Open fails on a missing file. This constructor opens for reading and writing and
      /// shares reading only, so other writers are kept out while the stream is held. The log gets
      /// the full exception, the returned error only its message.
      /// </summary>
      private static Result<FileStream> OpenFile(string file)
      {
         try
         {
            var fs = new FileStream(file, FileMode.Open);
            return Result.Ok(fs);
         }
         catch (Exception exception)
         {
            Log.Warning(
               Messages.CanNotOpenFile.FormatInvariant(file, Environment.NewLine, exception));

            return Result.Fail<FileStream>(Messages.CanNotOpenFile.FormatInvariant(
               file, Constants.WhiteSpace, exception.Message));
         }
      }

      /// <summary>
      /// Progress arrives from the copy service. The flag is read once without the lock as a fast
      /// exit and again inside it, so a report that loses the race against Finished cannot
      /// overwrite the final values.
      /// </summary>
      private void OnProgress(long bytesOffloaded)
      {
         if (IgnoreProgressUpdates)
         {
            return;
         }

         lock (Synchronization)
         {
            if (IgnoreProgressUpdates)
            {
               return;
            }

            BytesOffloaded = bytesOffloaded;
            // Holds the bytes still to go, e.g. SizeInBytes 1,000 and a report of 400 give 600.
            TotalBytesToOffload = SizeInBytes - bytesOffloaded;
         }
      }

      /// <summary>
      /// Final state is written under the lock, with IgnoreProgressUpdates set first so later
      /// progress reports are dropped. The measurement, callback and CopyFinished follow outside
      /// the lock. Setting CopyFinished last means the wait in Dispose ends only after the callback
      /// has returned.
      /// </summary>
      private void Finished(OffloadStatus status, long bytesOffloaded, string failureReason)
      {
         lock (Synchronization)
         {
            IgnoreProgressUpdates = true;
            FailureReason = failureReason;
            
            CompletedAtUtc = DateTimeZone.HighResolutionDateTime.NowInUtc;

            TotalBytesToOffload = 0;
            BytesOffloaded = bytesOffloaded;

            Status = status;
         }

         // Each procedure sets PerformanceMeasurement before any of its calls to Finished.
         PerformanceMeasurement.Stop((ulong)bytesOffloaded);
         CompletedCallback?.Invoke((JobId, status));
         CopyFinished.Set();
      }

      private bool AreSourceAndTargetTheSame =>
         AbsoluteSourceLocation.CompareIgnoreCase(AbsoluteTargetLocation);

      /// <summary>
      /// Guards the progress and final fields shared between OnProgress and Finished.
      /// </summary>
      object Synchronization { get; } = new object();
      /// <summary>
      /// Set by Finished; Dispose waits on it for up to 30 seconds once the job has started.
      /// </summary>
      ManualResetEventSlim CopyFinished { get; } = new ManualResetEventSlim(false);
      /// <summary>
      /// Shared by Stop, Dispose and the copy in CopyFile.
      /// </summary>
      CancellationTokenSource CancellationTokenSource { get; } = new CancellationTokenSource();
      IPerformanceMeasurements PerformanceMeasurements { get; }
      IDispatcher Dispatcher { get; }
      IFreeSpaceProvider FreeSpaceProvider { get; }
      IFileCopyService FileCopyService { get; }
      TimeSpan IoTimeout { get; }
      string TargetRootStoragePath { get; }
      Action<(string jobId, OffloadStatus status)> CompletedCallback { get; }
      static ILogMessage Log { get; } = new LogMessage(Constants.LogOriginator, typeof(OffloadFileJob));
      /// <summary>
      /// Set only by Finished and never cleared, so once a job finishes, no later progress report
      /// is applied.
      /// </summary>
      bool IgnoreProgressUpdates { get; set; }

      public string CameraId { get; }
      public string AcquisitionId { get; }
      public OffloadAction OffloadAction { get; }
      public string RelativeSourceLocation { get; }
      public string AbsoluteSourceLocation { get; }
      public string RelativeTargetLocation { get; }
      public string AbsoluteTargetLocation { get; }
      public long SizeInBytes { get; }
      /// <summary>
      /// Bytes still to go while copying; set to 0 by Finished.
      /// </summary>
      public long TotalBytesToOffload { get; private set; }
      public long BytesOffloaded { get; private set; }
      public OffloadStatus Status { get; set; }
      public DateTime CreatedAtUtc { get; }
      public DateTime StartedAtUtc { get; private set; }
      public DateTime CompletedAtUtc { get; set; }
      public string FailureReason { get; private set; }

      /// <summary>
      /// Created in Start and stopped when a procedure begins. Dispose treats a non-null value as a
      /// started job.
      /// </summary>
      ISinglePerformanceMeasurement LatencyMeasurement { get; set; }
      /// <summary>
      /// Started by the procedure and stopped in Finished with the bytes offloaded.
      /// </summary>
      ISinglePerformanceMeasurement PerformanceMeasurement { get; set; }

      public string JobId { get; }

      /// <summary>
      /// Becomes true after Finished, or when Start meets an unsupported action.
      /// </summary>
      public bool IsCompleted =>
         Status == OffloadStatus.Failed || Status == OffloadStatus.Finished;
   }
}
