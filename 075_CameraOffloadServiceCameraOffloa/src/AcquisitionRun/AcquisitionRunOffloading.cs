/*
 * Keeps the service's acquisition runs and drives their camera offload jobs. Operations on runs,
 * jobs and activities run their bodies through Dependencies.Dispatcher.Invoke, so Runs is touched
 * on that dispatcher. A file copy runs in an OffloadFileJob, whose completion is posted back to
 * the dispatcher into OffloadCompleted; there the job finishes, fails or is handed to
 * FileRegistration, whose events return through JobUpdates. Stopping a run sets it to Stopping.
 * CompleteRunWhenJobsEnded, called on stop and given to each job as a callback, then stops the run
 * and its DMP job once no job is left incomplete.
 */
using System;
using System.Linq;
using CameraOffloadService.CameraOffload.Extensions;
using CameraOffloadService.CameraOffload.Interfaces.AcquisitionRun;
using CameraOffloadService.CameraOffload.Interfaces.CameraOffloading;
using CameraOffloadService.CameraOffload.Interfaces.FileRegistration;
using CameraOffloadService.CameraOffload.Resources;
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.AcquisitionRunActivity;
using CameraOffloadService.Interfaces.CameraOffloadJob;
using CameraOffloadService.Interfaces.Extensions;
using Core.Shared.Interfaces.Offloading;
using Core.Shared.Utilities.DateTimeZone;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.Generics;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Interfaces.Logging;
using Core.Shared.Utilities.Logging;
using Core.Shared.Utilities.Offloading;

namespace CameraOffloadService.CameraOffload.AcquisitionRun
{
	/// <summary>
	/// Camera offloading API class: acquisition runs, their activities and their camera offload jobs.
	/// A job copies (or moves) the camera's file to the root storage path, then hands it to the file
	/// registration when the run has a job at DMP. A stopped run ends once all its jobs have ended.
	/// The numbered classes derived from it give each contract version on top of the internal methods.
	/// </summary>
	public class AcquisitionRunOffloading : IAcquisitionRunOffloading, IAcquisitionRuns, IRaiseAcquisitionRunOffloadingEvents, IAcquisitionRunOffloadingEvents
	{
		/// <summary>
		/// Backing field of FileRegistration. It stays null until the setter runs, and
		/// OffloadCompleted and CompleteRunWhenJobsEnded check for that.
		/// </summary>
		private IFileRegistration _fileRegistration;

		protected AcquisitionRunOffloadingDependencies Dependencies { get; }

		/// <summary>
		/// Runs by id; read and changed on the dispatcher of the dependencies only.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, AcquisitionRun> Runs { get; } = new System.Collections.Generic.Dictionary<string, AcquisitionRun>();

		/// <summary>
		/// Created in the constructor and given this instance both as its owner and as its
		/// AcquisitionRuns. It also serves as MetadataUpdates.
		/// </summary>
		private AcquisitionRunOffloadingJobUpdates JobUpdates { get; }

		/// <summary>
		/// Raised by RaiseJobUpdated when a job is started, stopped, or its copy ends here.
		/// </summary>
		public event Action<AcquisitionRunOffloadingEventArgs> CameraOffloadJobUpdated;
		public event Action<AcquisitionRunOffloadingAcquisitionFileEventArgs> AcquisitionFileRegistered;
		public event Action<AcquisitionRunOffloadingEventArgs> AcquisitionFileRegistrationFailed;
		public event Action<AcquisitionRunOffloadingEventArgs> MetadataPublished;
		public event Action<AcquisitionRunOffloadingEventArgs> MetadataPublishFailed;

		public IAcquisitionRunOffloadingEvents Events => this;

		/// <summary>
		/// Where the outcomes of metadata saves at DMP are reported.
		/// </summary>
		public IMetadataUpdates MetadataUpdates => JobUpdates;

		/// <summary>
		/// The file registration that offloaded files are handed to; its outcomes come back through
		/// the job updates.
		/// </summary>
		public IFileRegistration FileRegistration
		{
			get => _fileRegistration;
			// value must not be null, because its Events are read at once, after the field has
			// already been assigned. The three handlers forward registration outcomes, keyed by
			// run id and job id, to JobUpdates.
			set
			{
				_fileRegistration = value;
				value.Events.AcquisitionFileRegistered += x => JobUpdates.AcquisitionFileRegistered(x.RunId, x.JobId, x.AcquisitionFileId);
				value.Events.AcquisitionFileRegistrationRetryNeeded += x => JobUpdates.AcquisitionFileRegistrationRetryNeeded(x.RunId, x.JobId);
				value.Events.AcquisitionFileRegistrationFailed += x => JobUpdates.AcquisitionFileRegistrationFailed(x.RunId, x.JobId);
			}
		}

		public AcquisitionRunOffloading(AcquisitionRunOffloadingDependencies dependencies)
		{
			Dependencies = dependencies;
			JobUpdates = new AcquisitionRunOffloadingJobUpdates(dependencies, this) { AcquisitionRuns = this };
		}

		#region v1 Interface Methods

		Result<AcquisitionRunModel> IAcquisitionRunOffloading.GetAcquisitionRun(string acquisitionRunId)
		{
			// The v1 contract exposes the older model type. A failure is rebuilt from the error
			// text alone, so any retry flag on the inner result is not carried over.
			var result = InternalGetAcquisitionRun(acquisitionRunId);
			return result.IsSuccess ? Result.Ok<AcquisitionRunModel>(result.Value) : Result.Fail<AcquisitionRunModel>(result.Error);
		}

		Result<CameraOffloadJobModel> IAcquisitionRunOffloading.GetCameraOffloadJob(string cameraOffloadJobId)
		{
			var result = InternalGetCameraOffloadJob(cameraOffloadJobId);
			return result.IsSuccess ? Result.Ok<CameraOffloadJobModel>(result.Value) : Result.Fail<CameraOffloadJobModel>(result.Error);
		}

		/// <summary>
		/// Stops a run: no new job is accepted, and the run is stopped (with its job at DMP) once
		/// every job has ended.
		/// </summary>
		public Result StopAcquisitionRun(string acquisitionRunId) => Dependencies.Dispatcher.Invoke(() =>
		{
			// A null id becomes an empty string because Dictionary keys cannot be null. Generated
			// ids are GUIDs, so an empty key never matches.
			if (!Runs.TryGetValue(acquisitionRunId ?? string.Empty, out var run))
			{
				return Result.Fail(Messages.AcquisitionRunNotFound.FormatInvariant(acquisitionRunId));
			}

			// Only a Started run changes. Stopping a run that is already Stopping or Stopped does
			// nothing and still returns success, so the call can be repeated.
			if (run.Model.Status == AcquisitionRunStatus.Started)
			{
				run.Model.Status = AcquisitionRunStatus.Stopping;
				run.Model.LastUpdatedAtUtc = HighResolutionDateTime.NowInUtc;
				// Called at once so that a run with no incomplete jobs is stopped within this
				// call. Otherwise completion is left to the callback each job was created with.
				CompleteRunWhenJobsEnded(run);
			}

			return Result.Ok();
		});

		/// <summary>
		/// Stops a job that has not ended: its copy is cancelled and the job fails.
		/// </summary>
		public Result StopCameraOffloadJob(string cameraOffloadJobId) => Dependencies.Dispatcher.Invoke(() =>
		{
			var (run, job) = FindJob(cameraOffloadJobId);
			if (job == null)
			{
				return Result.Fail(Messages.CameraOffloadJobNotFound.FormatInvariant(cameraOffloadJobId));
			}

			// A job that is already completed is left as it is, and the call still succeeds.
			if (!job.IsCompleted)
			{
				// The copy may not exist, hence the null check. Failing the job marks it
				// completed, so an OffloadCompleted that the stopped copy still posts returns at
				// its first check.
				job.OffloadFileJob?.Stop();
				job.Fail(Messages.CameraOffloadJobStopped.FormatInvariant(cameraOffloadJobId));
				RaiseJobUpdated(run, job);
			}

			return Result.Ok();
		});

		/// <summary>
		/// Returns null, not a failure, for an unknown run.
		/// </summary>
		public string GetDMPAccessToken(string acquisitionRunId) =>
			Dependencies.Dispatcher.Invoke(() => Runs.TryGetValue(acquisitionRunId ?? string.Empty, out var run) ? run.DMPAccessToken : null);

		#endregion

		#region IAcquisitionRuns

		/// <summary>
		/// Returns the stored AcquisitionRun itself, unlike InternalGetAcquisitionRun, which
		/// returns a model copy.
		/// </summary>
		public Result<IAcquisitionRun> GetRun(string acquisitionRunId) => Dependencies.Dispatcher.Invoke(() =>
			Runs.TryGetValue(acquisitionRunId ?? string.Empty, out var run)
				? Result.Ok<IAcquisitionRun>(run)
				: Result.Fail<IAcquisitionRun>(Messages.AcquisitionRunNotFound.FormatInvariant(acquisitionRunId)));

		#endregion

		#region IRaiseAcquisitionRunOffloadingEvents

		/// <summary>
		/// The Raise methods invoke the event on the calling thread, without the dispatcher. With
		/// no subscriber, they do nothing.
		/// </summary>
		public void RaiseAcquisitionFileRegistered(AcquisitionRunOffloadingAcquisitionFileEventArgs args) => AcquisitionFileRegistered?.Invoke(args);
		public void RaiseAcquisitionFileRegistrationFailed(AcquisitionRunOffloadingEventArgs args) => AcquisitionFileRegistrationFailed?.Invoke(args);
		public void RaiseMetadataPublished(AcquisitionRunOffloadingEventArgs args) => MetadataPublished?.Invoke(args);
		public void RaiseMetadataPublishFailed(AcquisitionRunOffloadingEventArgs args) => MetadataPublishFailed?.Invoke(args);

		#endregion

		#region Internal Methods

		protected Result<StartAcquisitionRunParameters6> InternalStartAcquisitionRun(StartAcquisitionRunParameters6 parameters) => Dependencies.Dispatcher.Invoke(() =>
		{
			if (parameters == null)
			{
				return Result.Fail<StartAcquisitionRunParameters6>(Messages.ParametersMissing);
			}

			// An empty or missing id gets a new GUID. A given id that is already in Runs is
			// rejected.
			var acquisitionRunId = string.IsNullOrEmpty(parameters.AcquisitionRunId) ? Guid.NewGuid().ToString() : parameters.AcquisitionRunId;
			if (Runs.ContainsKey(acquisitionRunId))
			{
				return Result.Fail<StartAcquisitionRunParameters6>(Messages.AcquisitionRunAlreadyExists.FormatInvariant(acquisitionRunId));
			}

			var model = parameters.CloneTo<AcquisitionRunModel6>();
			model.AcquisitionRunId = acquisitionRunId;

			// The DMP job is started before the run is stored. If that fails, nothing is added,
			// and the error is returned with its CanBeRetried flag.
			if (parameters.StartJobAtDMP)
			{
				// The result of the async DMP call is taken right here, inside the dispatcher
				// delegate, before the run exists.
				var dmpJob = Dependencies.DMP.StartJobAsync(acquisitionRunId, parameters.DMPDatasetId, parameters.DMPProcessors, parameters.DMPAccessToken).GetSafeResult();
				if (dmpJob.IsFailure)
				{
					return Result.Fail<StartAcquisitionRunParameters6>(dmpJob.Error, dmpJob.CanBeRetried);
				}

				model.DMPJobId = dmpJob.Value;
			}

			model.Status = AcquisitionRunStatus.Started;
			// The start time and the last-update time share one clock reading.
			model.StartedAtUtc = model.LastUpdatedAtUtc = HighResolutionDateTime.NowInUtc;
			Runs.Add(acquisitionRunId, new AcquisitionRun(model, parameters.DMPAccessToken));

			// The returned parameters are a clone that carries the chosen id, so a caller that
			// sent no id learns the generated one.
			var started = parameters.CloneTo<StartAcquisitionRunParameters6>();
			started.AcquisitionRunId = acquisitionRunId;
			return Result.Ok(started);
		});

		/// <summary>
		/// The snapshot comes from ToAcquisitionRunModel, which first recounts the run's counters.
		/// </summary>
		protected Result<AcquisitionRunModel6> InternalGetAcquisitionRun(string acquisitionRunId) => Dependencies.Dispatcher.Invoke(() =>
			Runs.TryGetValue(acquisitionRunId ?? string.Empty, out var run)
				? Result.Ok(run.ToAcquisitionRunModel())
				: Result.Fail<AcquisitionRunModel6>(Messages.AcquisitionRunNotFound.FormatInvariant(acquisitionRunId)));

		protected Result<StartAcquisitionRunActivityParameters2> InternalStartAcquisitionRunActivity(StartAcquisitionRunActivityParameters2 parameters) => Dependencies.Dispatcher.Invoke(() =>
		{
			if (parameters == null)
			{
				return Result.Fail<StartAcquisitionRunActivityParameters2>(Messages.ParametersMissing);
			}

			// Activities can only be added to a Started run. A Stopping or Stopped run is refused
			// with AcquisitionRunNotStarted, and an unknown id with AcquisitionRunNotFound.
			var runResult = GetStartedRun(parameters.AcquisitionRunId);
			if (runResult.IsFailure)
			{
				return Result.Fail<StartAcquisitionRunActivityParameters2>(runResult.Error);
			}

			var activityId = string.IsNullOrEmpty(parameters.AcquisitionRunActivityId) ? Guid.NewGuid().ToString() : parameters.AcquisitionRunActivityId;
			var model = parameters.CloneTo<AcquisitionRunActivityModel2>();
			model.AcquisitionRunActivityId = activityId;
			// Metadata is stored as an array, and it is empty rather than null when none is given.
			model.StartActivityMetadata = parameters.Metadata?.ToArray() ?? Array.Empty<Core.Shared.Interfaces.Property.PropertyValue2>();
			model.Status = AcquisitionRunActivityStatus.Started;
			model.StartingAtUtc = model.StartedAtUtc = model.LastUpdatedAtUtc = HighResolutionDateTime.NowInUtc;
			// Stored through the indexer, so an activity id given twice replaces the earlier
			// activity of this run instead of failing. Runs and jobs are rejected on a duplicate
			// id.
			runResult.Value.Activities[activityId] = model;

			var started = parameters.CloneTo<StartAcquisitionRunActivityParameters2>();
			started.AcquisitionRunActivityId = activityId;
			return Result.Ok(started);
		});

		protected Result<AcquisitionRunActivityModel2> InternalGetAcquisitionRunActivity(string acquisitionRunActivityId) => Dependencies.Dispatcher.Invoke(() =>
		{
			// Searches every run for the id and takes the first match found. The caller receives a
			// new model filled by UpdateWith, not the stored one.
			var activity = Runs.Values.Select(x => x.Activities.TryGetValue(acquisitionRunActivityId ?? string.Empty, out var found) ? found : null).FirstOrDefault(x => x != null);
			return activity == null
				? Result.Fail<AcquisitionRunActivityModel2>(Messages.AcquisitionRunActivityNotFound.FormatInvariant(acquisitionRunActivityId))
				: Result.Ok(new AcquisitionRunActivityModel2().UpdateWith(activity));
		});

		/// <summary>
		/// Stops an activity: it ends Stopped when it succeeded, Failed otherwise, and lists the jobs
		/// started for it.
		/// </summary>
		protected Result InternalStopAcquisitionRunActivity(string acquisitionRunActivityId, StopAcquisitionRunActivityParameters parameters) => Dependencies.Dispatcher.Invoke(() =>
		{
			var run = Runs.Values.FirstOrDefault(x => x.Activities.ContainsKey(acquisitionRunActivityId ?? string.Empty));
			if (run == null)
			{
				return Result.Fail(Messages.AcquisitionRunActivityNotFound.FormatInvariant(acquisitionRunActivityId));
			}

			var activity = run.Activities[acquisitionRunActivityId];
			// A completed activity is left unchanged, and the call still succeeds.
			if (!activity.IsCompleted)
			{
				var now = HighResolutionDateTime.NowInUtc;
				// Missing parameters count as a failure: Succeeded becomes false and the activity
				// ends as Failed.
				activity.Succeeded = parameters?.Succeeded ?? false;
				activity.FailureReason = parameters?.FailureReason;
				activity.StopActivityMetadata = parameters?.Metadata?.ToArray() ?? Array.Empty<Core.Shared.Interfaces.Property.PropertyValue2>();
				// Jobs are linked by their AcquisitionRunActivityId at stop time. A job started
				// for this activity afterwards is not listed.
				activity.CameraOffloadJobIds = run.Jobs.Values.Where(x => x.Model.AcquisitionRunActivityId == acquisitionRunActivityId).Select(x => x.Model.CameraOffloadJobId).ToArray();
				activity.Status = activity.Succeeded ? AcquisitionRunActivityStatus.Stopped : AcquisitionRunActivityStatus.Failed;
				activity.StoppingAtUtc = activity.StoppedAtUtc = activity.LastUpdatedAtUtc = now;
			}

			return Result.Ok();
		});

		/// <summary>
		/// Starts a job of a started run: the file at Source is offloaded to RelativeLocation under the
		/// root storage path. The job's metadata gets the image type in front.
		/// </summary>
		protected Result<StartCameraOffloadJobParameters6> InternalStartCameraOffloadJob(StartCameraOffloadJobParameters6 parameters) => Dependencies.Dispatcher.Invoke(() =>
		{
			if (parameters == null)
			{
				return Result.Fail<StartCameraOffloadJobParameters6>(Messages.ParametersMissing);
			}

			// Like activities, jobs can only be started on a Started run.
			var runResult = GetStartedRun(parameters.AcquisitionRunId);
			if (runResult.IsFailure)
			{
				return Result.Fail<StartCameraOffloadJobParameters6>(runResult.Error);
			}

			var run = runResult.Value;
			var jobId = string.IsNullOrEmpty(parameters.CameraOffloadJobId) ? Guid.NewGuid().ToString() : parameters.CameraOffloadJobId;
			// Job ids must be unique across all runs, not just this one, because FindJob searches
			// every run.
			if (FindJob(jobId).job != null)
			{
				return Result.Fail<StartCameraOffloadJobParameters6>(Messages.CameraOffloadJobAlreadyExists.FormatInvariant(jobId));
			}

			var model = parameters.CloneTo<CameraOffloadJobModel6>();
			model.CameraOffloadJobId = jobId;
			model.RelativeAcquisitionFileLocation = parameters.RelativeLocation;
			model.Metadata = parameters.Metadata.ExtendWithImageType(parameters.AcquisitionImageType);
			model.ScheduledAtUtc = HighResolutionDateTime.NowInUtc;

			var configuration = Dependencies.CameraOffloadingConfiguration;
			// Both conditions must hold: the service publishes metadata at DMP, and this job is to
			// be registered at DMP.
			var waitForMetadata = configuration.PublishMetadataAtDMP && parameters.RegisterAtDMP;
			// The callback captures run, so the job can trigger this run's completion check.
			var job = new CameraOffloadJob(model, waitForMetadata, () => CompleteRunWhenJobsEnded(run));
			run.Jobs.Add(jobId, job);

			// OffloadAction is converted by enum name, so Enum.Parse throws if the parameter's
			// value has no member of the same name in OffloadAction. The completion is posted to
			// Dependencies.Dispatcher, so OffloadCompleted runs where Runs may be touched.
			job.OffloadFileJob = new OffloadFileJob(
				Dependencies.PerformanceMeasurements,
				Dependencies.OffloadDispatcher,
				Dependencies.FreeSpaceProvider,
				Dependencies.FileCopyService,
				Dependencies.TimingConfiguration.IoTimeout,
				new OffloadFileParameters
				{
					JobId = jobId,
					CameraId = parameters.CameraId,
					AcquisitionId = parameters.AcquisitionId,
					OffloadAction = (OffloadAction)Enum.Parse(typeof(OffloadAction), parameters.OffloadAction.ToString()),
					AbsoluteSourceLocation = parameters.Source,
					RelativeTargetLocation = parameters.RelativeLocation,
					SizeInBytes = parameters.SizeInBytes
				},
				null,
				configuration.RootStoragePath,
				x => Dependencies.Dispatcher.Post(() => OffloadCompleted(run, job, x.status)));

			// The absolute target path comes from the offload job, which was given RootStoragePath
			// and the relative location.
			model.AbsoluteAcquisitionFileLocation = job.OffloadFileJob.AbsoluteTargetLocation;
			// The status becomes Running before the copy starts and before the update event is
			// raised.
			job.SetStatus(CameraOffloadJobStatus.Running);
			job.OffloadFileJob.Start();
			RaiseJobUpdated(run, job);

			var started = parameters.CloneTo<StartCameraOffloadJobParameters6>();
			started.CameraOffloadJobId = jobId;
			return Result.Ok(started);
		});

		/// <summary>
		/// The caller receives a model built by ToCameraOffloadJobModel, not the job itself.
		/// </summary>
		protected Result<CameraOffloadJobModel6> InternalGetCameraOffloadJob(string cameraOffloadJobId) => Dependencies.Dispatcher.Invoke(() =>
		{
			var job = FindJob(cameraOffloadJobId).job;
			return job == null
				? Result.Fail<CameraOffloadJobModel6>(Messages.CameraOffloadJobNotFound.FormatInvariant(cameraOffloadJobId))
				: Result.Ok(job.ToCameraOffloadJobModel());
		});

		#endregion

		#region Private Methods

		/// <summary>
		/// Called only from inside dispatcher delegates. It tells an unknown run apart from a run
		/// that exists but is no longer Started.
		/// </summary>
		private Result<AcquisitionRun> GetStartedRun(string acquisitionRunId)
		{
			if (!Runs.TryGetValue(acquisitionRunId ?? string.Empty, out var run))
			{
				return Result.Fail<AcquisitionRun>(Messages.AcquisitionRunNotFound.FormatInvariant(acquisitionRunId));
			}

			return run.Model.Status == AcquisitionRunStatus.Started
				? Result.Ok(run)
				: Result.Fail<AcquisitionRun>(Messages.AcquisitionRunNotStarted.FormatInvariant(acquisitionRunId));
		}

		/// <summary>
		/// A linear search over all runs. It returns (null, null) when no run holds the id, so
		/// callers test job for null.
		/// </summary>
		private (AcquisitionRun run, CameraOffloadJob job) FindJob(string cameraOffloadJobId)
		{
			foreach (var run in Runs.Values)
			{
				if (run.Jobs.TryGetValue(cameraOffloadJobId ?? string.Empty, out var job))
				{
					return (run, job);
				}
			}

			return (null, null);
		}

		/// <summary>
		/// The copy of a job has ended: a failed copy fails the job; an offloaded file is handed to the
		/// file registration when the job is to be registered and the run has a job at DMP, and the job
		/// finishes otherwise.
		/// </summary>
		private void OffloadCompleted(AcquisitionRun run, CameraOffloadJob job, OffloadStatus status)
		{
			// A job that was stopped or failed while its copy ran is already completed, and its
			// late copy result is dropped here.
			if (job.IsCompleted)
			{
				return;
			}

			var offloadFileJob = job.OffloadFileJob;
			// The progress figures are copied whatever the outcome, so a failed job still reports
			// how far its copy got.
			job.Model.TotalBytesToOffload = offloadFileJob.TotalBytesToOffload;
			job.Model.BytesOffloaded = offloadFileJob.BytesOffloaded;
			job.Model.StartedAtUtc = offloadFileJob.StartedAtUtc;

			if (status != OffloadStatus.Finished)
			{
				job.Fail(offloadFileJob.FailureReason);
			}
			else
			{
				job.Model.Offloaded = true;
				job.Model.OffloadedAtUtc = offloadFileJob.CompletedAtUtc;
				// Registration needs three things: the job asked for it, the run has a DMP job id,
				// and a FileRegistration is set. If any is missing, the job simply finishes.
				if (job.Model.RegisterAtDMP && !string.IsNullOrEmpty(run.Model.DMPJobId) && FileRegistration != null)
				{
					// The outcome of the registration arrives through the FileRegistration events,
					// which are forwarded to JobUpdates.
					job.SetStatus(CameraOffloadJobStatus.Registering);
					FileRegistration.RegisterFile(run.Model.AcquisitionRunId, job.Model.CameraOffloadJobId);
				}
				else
				{
					job.SetStatus(CameraOffloadJobStatus.Finished);
				}
			}

			RaiseJobUpdated(run, job);
		}

		/// <summary>
		/// A stopping run whose jobs have all ended is stopped, and so is its job at DMP.
		/// </summary>
		private void CompleteRunWhenJobsEnded(AcquisitionRun run)
		{
			// Returns unless the run is Stopping and no job is still incomplete. Later calls also
			// return here once the status is Stopped. Example: with jobs Finished and Running the
			// call returns, and a call made after the second job completes stops the run.
			if (run.Model.Status != AcquisitionRunStatus.Stopping || run.Jobs.Values.Any(x => !x.IsCompleted))
			{
				return;
			}

			if (!string.IsNullOrEmpty(run.Model.DMPJobId))
			{
				// A failed DMP stop is only logged, and the run is still stopped locally.
				var stopped = Dependencies.DMP.StopJobAsync(run.Model.AcquisitionRunId, run.Model.DMPJobId, run.DMPAccessToken).GetSafeResult();
				if (stopped.IsFailure)
				{
					Log.Warning(Messages.StopDMPJobFailed.FormatInvariant(run.Model.DMPJobId, stopped.Error));
				}
			}

			// The run's pending file registrations are dropped before the run is marked Stopped.
			FileRegistration?.RemovePending(run.Model.AcquisitionRunId);
			run.Model.Status = AcquisitionRunStatus.Stopped;
			run.Model.StoppedAtUtc = run.Model.LastUpdatedAtUtc = HighResolutionDateTime.NowInUtc;
		}

		private void RaiseJobUpdated(AcquisitionRun run, CameraOffloadJob job)
		{
			// The event carries a tuple of freshly built models. Building the run model also
			// recounts the run's counters.
			CameraOffloadJobUpdated?.Invoke((run.ToAcquisitionRunModel(), job.ToCameraOffloadJobModel()));
		}

		private static ILogMessage Log { get; } = new LogMessage(Constants.LogOriginator, typeof(AcquisitionRunOffloading));

		#endregion
	}
}
