/*
 * Accepts metadata save requests, queues them per acquisition run and writes them to the DMP with
 * time-bounded retries, raising outcome events when a request is tied to a run and job. Public
 * calls run on the main dispatcher, which checks the started state and then posts the work to a
 * second dispatcher tagged with the acquisition run id. RemovePending revokes work by that same
 * tag. A lock-guarded cancellation token source is created on start and cancelled on stop, and its
 * token is handed to the retry delays.
 */
namespace CameraOffloadService.Metadata
{
    using Core.Shared.Utilities.DateTimeZone;
    using Core.Shared.Utilities.Extensions;
    using Core.Shared.Utilities.Interfaces;
    using Core.Shared.Utilities.Interfaces.Dispatcher;
    using Core.Shared.Utilities.Interfaces.Logging;
    using Core.Shared.Utilities.Logging;
    using Core.Shared.Utilities.Services;
    using Core.Shared.Utilities.Tasks;
    using CameraOffloadService.CameraOffload.Interfaces.CameraOffloading;
    using CameraOffloadService.Configuration;
    using CameraOffloadService.Interfaces;
    using CameraOffloadService.Interfaces.MetadataJob;
    using CameraOffloadService.Metadata.Interfaces;
    using CameraOffloadService.ThirdPartyWrappers.Interfaces.DMP;
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// Main service handling metadata
    /// </summary>
    public sealed class MetadataSetter : StartStop, IMetadataSetter, IMetadataSetterEvents
    {
        /// <summary>
        /// The main dispatcher handles intake checks, and DispatcherForDMPSetMetadata runs the
        /// queued save work.
        /// </summary>
        private MetadataSetterDependencies Dependencies { get; }
        /// <summary>
        /// Read and replaced only under retryPreDelayLock, because GetRetryPreDelayToken reads it
        /// from work on the DMP dispatcher while Start and Stop change it.
        /// </summary>
        private CancellationTokenSource RetryPreDelayCancellationTokenSource { get; set; }
        private readonly object retryPreDelayLock = new object();
        public IMetadataSetterEvents Events { get { return this; } }

        public event Action<MetadataEventArgs> MetadataSaved;

        public event Action<MetadataEventArgs> MetadataSaveRetryNeeded;

        public event Action<MetadataEventArgs> MetadataSaveFailed;

        public event Action<(string AcquisitionRunId, string CameraOffloadJobId)> MetadataRequestIgnored;

        public MetadataSetter(MetadataSetterDependencies dependencies) :
            base(dependencies.Dispatcher, Log)
        {
            Dependencies = dependencies;
        }

        protected override bool ConcreteStart()
        {
            lock (retryPreDelayLock)
            {
                // A fresh source is created on each start, because a stopped one has already been
                // cancelled and disposed.
                RetryPreDelayCancellationTokenSource = new CancellationTokenSource();
            }
            return true;
        }

        protected override bool ConcreteStop()
        {
            lock (retryPreDelayLock)
            {
                // Cancelling before disposing signals any delay already holding the token. Later
                // calls to GetRetryPreDelayToken hit the disposed source and get an already
                // cancelled token.
                RetryPreDelayCancellationTokenSource.Cancel();
                RetryPreDelayCancellationTokenSource.Dispose();
            }
            return true;
        }

        public Result<CameraOffloadService.Interfaces.MetadataInfo.MetadataInfoModel> GetMetadataInfo()
            => Dispatcher.Invoke(InternalGetMetadataInfo, DispatcherPriority.Normal);

        /// <summary>
        /// With no run or job ids, the save is treated as external: it uses the caller's access
        /// token and raises no outcome events.
        /// </summary>
        public Result SaveMetadata(MetadataJobParameters parameters)
            => Dispatcher.Invoke(() => InternalSaveMetadata(null, null, parameters));

        public Result SaveMetadata(string acquisitionRunId, string cameraOffloadJobId, MetadataJobParameters parameters)
            => Dispatcher.Invoke(() => InternalSaveMetadata(acquisitionRunId, cameraOffloadJobId, parameters));

        /// <summary>
        /// Skips the started check and goes straight to the DMP dispatcher. Items were posted with
        /// the acquisition run id as context, so this targets that run's queued saves. Requests
        /// posted without ids carry a null context.
        /// </summary>
        public void RemovePending(string acquisitionRunId)
            => Dependencies.DispatcherForDMPSetMetadata.Revoke(acquisitionRunId);

        #region Private

        private static ILogMessage Log { get; } = new LogMessage(Constants.LogOriginator, typeof(MetadataSetter));

        private Result<CameraOffloadService.Interfaces.MetadataInfo.MetadataInfoModel> InternalGetMetadataInfo()
        {
            // Fails with the base class error when the service is not started, before StartedAtUtc
            // is read.
            var result = Started();
            if (result.IsFailure)
            {
                return Result.Fail<CameraOffloadService.Interfaces.MetadataInfo.MetadataInfoModel>(result.Error);
            }

            return Result.Ok(new CameraOffloadService.Interfaces.MetadataInfo.MetadataInfoModel
            {
                UpTime = HighResolutionDateTime.NowInUtc - StartedAtUtc,
                Versions = new System.Collections.Generic.Dictionary<string, string>()
                {
                    { Constants.MetadataService, typeof(MetadataSetter).Assembly.ToVersionString() },
                },
            });
        }

        private Result InternalSaveMetadata(string acquisitionRunId, string cameraOffloadJobId, MetadataJobParameters parameters)
        {
            var result = Started();
            if (result.IsFailure)
            {
                return Result.Fail(result.Error);
            }

            // Ok here means queued, not saved. The outcome is reported later, through logs and
            // events only.
            EnqueueSaveMetadata(acquisitionRunId, cameraOffloadJobId, parameters);
            return Result.Ok();
        }

        private void EnqueueSaveMetadata(string acquisitionRunId, string cameraOffloadJobId, MetadataJobParameters parameters)
        {
            // Logged before posting, so the count excludes this request.
            LogPendingItems();
            // The ids are captured as given. Lookups of the run and job wait until the item
            // actually runs.
            Dependencies.DispatcherForDMPSetMetadata.Post(() => HandleSaveMetadata(acquisitionRunId, cameraOffloadJobId, parameters), context: acquisitionRunId);
        }

        private void HandleSaveMetadata(string acquisitionRunId, string cameraOffloadJobId, MetadataJobParameters parameters)
        {
            var internalRequest = false;
            CameraOffloadService.Interfaces.AcquisitionRun.AcquisitionRunModel acquisitionRunModel = null;
            CameraOffloadService.Interfaces.CameraOffloadJob.CameraOffloadJobModel cameraOffloadJobModel = null;

            // Both ids must be non-empty for an internal request. If either is null or empty, the
            // save runs as external, with no lookup and no events.
            if (!string.IsNullOrEmpty(acquisitionRunId) && !string.IsNullOrEmpty(cameraOffloadJobId))
            {
                var getAcquisitionRunResult = Dependencies.AcquisitionRunOffloading.GetAcquisitionRun(acquisitionRunId);
                var getCameraOffloadJobResult = Dependencies.AcquisitionRunOffloading.GetCameraOffloadJob(cameraOffloadJobId);
                // If either lookup fails, the save is dropped and reported with only the ids,
                // since no models exist to attach.
                if (getAcquisitionRunResult.IsFailure || getCameraOffloadJobResult.IsFailure)
                {
                    MetadataRequestIgnored?.Invoke((acquisitionRunId, cameraOffloadJobId));
                    return;
                }

                acquisitionRunModel = getAcquisitionRunResult.Value;
                cameraOffloadJobModel = getCameraOffloadJobResult.Value;
                // If the run or the job has already completed, the save is skipped and reported
                // the same way.
                if (acquisitionRunModel.IsCompleted || cameraOffloadJobModel.IsCompleted)
                {
                    MetadataRequestIgnored?.Invoke((acquisitionRunId, cameraOffloadJobId));
                    return;
                }

                internalRequest = true;
            }

            CallDMPWithRetries(acquisitionRunId, parameters, internalRequest, acquisitionRunModel, cameraOffloadJobModel);

            // Logged after the retry chain ends, so the count reflects items still queued behind
            // this one.
            LogPendingItems();
        }

        private void CallDMPWithRetries(
            string acquisitionRunId,
            MetadataJobParameters parameters,
            bool internalRequest,
            CameraOffloadService.Interfaces.AcquisitionRun.AcquisitionRunModel acquisitionRunModel,
            CameraOffloadService.Interfaces.CameraOffloadJob.CameraOffloadJobModel cameraOffloadJobModel)
        {
            // Materialized once, so every attempt sends the same array and its length can be
            // logged.
            var metadata = parameters.Metadata.Cast<Core.Shared.Interfaces.Property.IPropertyValue>().ToArray();
            // Started before the first attempt, so the time limit covers DMP call time and retry
            // delays together.
            var duration = Stopwatch.StartNew();

            // Retries continue only while the DMP result is retryable and the stopwatch is under
            // DMPMaximumRetryDuration. For example, with a 30 s DMPRetryInternal and a 2 min
            // maximum, a DMP that stays down is retried about every 30 s plus call time until the
            // stopwatch passes 2 min.
            RetryUtils
                .Retry(Dependencies.DMP, x =>
                {
                    // Fetched inside each attempt, so every retry of an internal request uses the
                    // run's current access token. External requests reuse the token they arrived
                    // with.
                    var token = internalRequest ? Dependencies.AcquisitionRunOffloading.GetDMPAccessToken(acquisitionRunId) : parameters.DMPAccessToken;
                    return x.SaveMetadataAsync(parameters.EntityType, parameters.EntityId, metadata, token).GetSafeResult();
                })
                .SucceededWhen(args => args.Item2.IsSuccess)
                .WithSucceededAction(_ =>
                {
                    Log.Information(Resources.Messages.MetadataSetSucceeded.FormatInvariant(metadata.Length, parameters.EntityType, parameters.EntityId));
                    if (internalRequest)
                    {
                        // Only internal requests raise events, because only they have run and job
                        // models to report.
                        MetadataSaved?.Invoke((acquisitionRunModel, cameraOffloadJobModel, parameters.EntityType, parameters.EntityId));
                    }
                })
                .RetryWhen(args => args.Item2.CanBeRetried && duration.Elapsed < Dependencies.TimingConfiguration.DMPMaximumRetryDuration)
                .WithRetryAction(_ =>
                {
                    Log.Warning(Resources.Messages.DMPDownWillRetrySaveMetadata.FormatInvariant(Core.Shared.Utilities.Formatters.TimeSpanFormatter.Format(Dependencies.TimingConfiguration.DMPRetryInternal)));
                    if (internalRequest)
                    {
                        MetadataSaveRetryNeeded?.Invoke((acquisitionRunModel, cameraOffloadJobModel, parameters.EntityType, parameters.EntityId));
                    }
                })
                .WithRetryPreDelay(Dependencies.TimingConfiguration.DMPRetryInternal, GetRetryPreDelayToken())
                .WithFailedAction(_ =>
                {
                    Log.Warning(Resources.Messages.MetadataSetFailed.FormatInvariant(metadata.Length, parameters.EntityType, parameters.EntityId));
                    if (internalRequest)
                    {
                        MetadataSaveFailed?.Invoke((acquisitionRunModel, cameraOffloadJobModel, parameters.EntityType, parameters.EntityId));
                    }
                })
                .Execute();
        }

        /// <summary>
        /// Returns the current retry delay token, or an already cancelled one once the source is disposed.
        /// </summary>
        private CancellationToken GetRetryPreDelayToken()
        {
            // The lock stops Stop from disposing the source, or Start from replacing it, while the
            // token is being read.
            lock (retryPreDelayLock)
            {
                try
                {
                    return RetryPreDelayCancellationTokenSource.Token;
                }
                catch (ObjectDisposedException)
                {
                    // A disposed source yields a token that is already cancelled instead of
                    // throwing, so a chain built after Stop does not wait on delays.
                    return new CancellationToken(true);
                }
            }
        }

        private void LogPendingItems()
        {
            var numberOfPending = Dependencies.DispatcherForDMPSetMetadata.GetNumberOfQueuedDispatcherItems(DispatcherPriority.Normal);
            if (numberOfPending > 0)
            {
                Log.Information(Resources.Messages.Pending.FormatInvariant(numberOfPending));
            }
        }

        #endregion
    }

    /// <summary>
    /// Bundles the constructor inputs. The implicit conversion lets callers pass a five-element
    /// tuple, and the values are set nowhere else.
    /// </summary>
    public sealed class MetadataSetterDependencies
    {
        public static implicit operator MetadataSetterDependencies((IDispatcher Dispatcher, IDispatcher DispatcherForDMPSetMetadata, IAcquisitionRunOffloading AcquisitionRunOffloading, IDMP DMP, TimingConfiguration TimingConfiguration) args) => new MetadataSetterDependencies
        {
            Dispatcher = args.Dispatcher,
            DispatcherForDMPSetMetadata = args.DispatcherForDMPSetMetadata,
            AcquisitionRunOffloading = args.AcquisitionRunOffloading,
            DMP = args.DMP,
            TimingConfiguration = args.TimingConfiguration,
        };

        public IDispatcher Dispatcher { get; private set; }
        public IDispatcher DispatcherForDMPSetMetadata { get; private set; }
        public IAcquisitionRunOffloading AcquisitionRunOffloading { get; private set; }
        public IDMP DMP { get; private set; }
        public TimingConfiguration TimingConfiguration { get; private set; }
    }
}
