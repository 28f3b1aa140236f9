/*
 * Receives file registration and metadata results for a job in an acquisition run and turns them
 * into run and job state changes plus outgoing events. Each callback hands its work to
 * Dependencies.Dispatcher.Post instead of running it inline. Success and failure callbacks go
 * through HandleDMPResult, which finds the run and job, updates the job, optionally fails other
 * waiting jobs, keeps waiting jobs alive and raises an event built from fresh models. Retry
 * callbacks only keep waiting jobs alive. AcquisitionRuns must be assigned through its setter
 * before any posted work runs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.Interfaces.Logging;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Logging;
using CameraOffloadService.CameraOffload.Interfaces.AcquisitionRun;
using CameraOffloadService.CameraOffload.Interfaces.Generic;
using CameraOffloadService.CameraOffload.Interfaces.CameraOffloading;
using CameraOffloadService.CameraOffload.Interfaces.CameraOffloadJob;
using CameraOffloadService.CameraOffload.Interfaces.FileRegistration;
using CameraOffloadService.CameraOffload.Resources;
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.CameraOffloadJob;

namespace CameraOffloadService.CameraOffload.AcquisitionRun
{
	[SuppressMessage("StyleCop", "SA1124", Justification = "Region.")]
	public sealed class AcquisitionRunOffloadingJobUpdates : IFileRegistrationUpdates, IMetadataUpdates
	{
		private AcquisitionRunOffloadingDependencies Dependencies { get; }
		private IRaiseAcquisitionRunOffloadingEvents RaiseAcquisitionRunOffloadingEvents { get; }

		/// <summary>
		/// Set after construction rather than passed in; every posted handler reads it when it
		/// executes.
		/// </summary>
		public IAcquisitionRuns AcquisitionRuns { get; set; }
		/// <summary>
		/// Registering is the only status treated as waiting on DMP; both forced failure and
		/// keep-alive act on this set.
		/// </summary>
		private JobStatus[] JobStatusRelatedToDMP { get; } = { JobStatus.Registering };

		private static ILogMessage Log { get; } = new LogMessage(Constants.LogOriginator, typeof(AcquisitionRunOffloadingJobUpdates));

		public AcquisitionRunOffloadingJobUpdates(
					AcquisitionRunOffloadingDependencies dependencies,
					IRaiseAcquisitionRunOffloadingEvents raiseAcquisitionRunOffloadingEvents)
		{
			Dependencies = dependencies;
			RaiseAcquisitionRunOffloadingEvents = raiseAcquisitionRunOffloadingEvents;
		}

		#region IFileRegistrationUpdates
		/// <summary>
		/// Run and job state in this class is touched only from work posted to the dispatcher,
		/// never directly on the caller's thread.
		/// </summary>
		public void AcquisitionFileRegistered(string runId, string jobId, string acquisitionFileId)
		{
			Dependencies.Dispatcher.Post(() =>
			{
				// On success the job records the file id, and the event receives run, job and file
				// models.
				HandleDMPResult(runId, jobId, true, x => x.AcquisitionFileRegisteredAtDMP(acquisitionFileId),
								(x, y, z) => RaiseAcquisitionRunOffloadingEvents.RaiseAcquisitionFileRegistered((x, y, z)));
			});
		}
		public void AcquisitionFileRegistrationRetryNeeded(string runId, string jobId)
		{
			Dependencies.Dispatcher.Post(() =>
			{
				// The jobId is not used; a retry changes no job and raises no event.
				HandleDMPRetry(runId);
			});
		}
		public void AcquisitionFileRegistrationFailed(string runId, string jobId)
		{
			Dependencies.Dispatcher.Post(() =>
			{
				// The file model built by HandleDMPResult is dropped here; the event gets only run
				// and job.
				HandleDMPResult(runId, jobId, false, x => x.RegisterAtDMPFailed(),
								(x, y, z) => RaiseAcquisitionRunOffloadingEvents.RaiseAcquisitionFileRegistrationFailed((x, y)));
			});
		}
		#endregion
		#region IMetadataUpdates
		public void MetadataSaved(string runId, string jobId)
		{
			Dependencies.Dispatcher.Post(() =>
			{
				HandleDMPResult(runId, jobId, true, x => x.MetadataPublishedAtDMP(),
								(x, y, z) => RaiseAcquisitionRunOffloadingEvents.RaiseMetadataPublished((x, y)));
			});
		}
		public void MetadataSaveRetryNeeded(string runId, string jobId)
		{
			Dependencies.Dispatcher.Post(() =>
			{
				HandleDMPRetry(runId);
			});
		}
		public void MetadataSaveFailed(string runId, string jobId)
		{
			Dependencies.Dispatcher.Post(() =>
			{
				HandleDMPResult(runId, jobId, false, x => x.PublishMetadataAtDMPFailed(),
								(x, y, z) => RaiseAcquisitionRunOffloadingEvents.RaiseMetadataPublishFailed((x, y)));
			});
		}
		#endregion

		/// <summary>
		/// Returns quietly at each lookup that fails. Otherwise it applies the job action, then
		/// handles other jobs, then builds models, so the event reflects every change.
		/// </summary>
		private void HandleDMPResult(string acquisitionRunId, string cameraOffloadJobId, bool succeeded, Action<ICameraOffloadJob> concreteAction,
									 Action<AcquisitionRunModel6, CameraOffloadJobModel6, AcquisitionFileModel> raiseEventAction)
		{
			Result<IAcquisitionRun> runResult = AcquisitionRuns.GetRun(acquisitionRunId);
			if (runResult.IsFailure)
			{   
				// Unknown run: nothing changes, no event is raised and nothing is logged.
				return;
			}

			Result<ICameraOffloadJob> cameraOffloadJobResult = runResult.Value.GetJob(cameraOffloadJobId);
			if (cameraOffloadJobResult.IsFailure)
			{   
				// Unknown job in a known run is dropped the same silent way.
				return;
			}

			concreteAction(cameraOffloadJobResult.Value);

			// Other Registering jobs in the run are failed only on a failure result and only when
			// the configuration asks for it.
			if (!succeeded && Dependencies.CameraOffloadingConfiguration.DMPOnFailureFailRemainingRequests)
			{
				FailPendingItems(runResult.Value, JobStatusRelatedToDMP);
			}

			// Runs after both success and failure, and after any forced failures above.
			KeepCameraOffloadJobsAlive(runResult.Value, JobStatusRelatedToDMP);

			AcquisitionRunModel6 acquisitionRunModel6 = runResult.Value.ToAcquisitionRunModel();
			CameraOffloadJobModel6 cameraOffloadModel6 = cameraOffloadJobResult.Value.ToCameraOffloadJobModel();
			var acquisitionFileModel = cameraOffloadJobResult.Value.ToAcquisitionFileModel();
			raiseEventAction(acquisitionRunModel6, cameraOffloadModel6, acquisitionFileModel);
		}

		private void HandleDMPRetry(string acquisitionRunId)
		{
			Result<IAcquisitionRun> runResult = AcquisitionRuns.GetRun(acquisitionRunId);
			if (runResult.IsFailure)
			{   
				return;
			}
			KeepCameraOffloadJobsAlive(runResult.Value, JobStatusRelatedToDMP);
		}

		/// <summary>
		/// Logs only when jobs were actually failed; for example, a count of 2 gives one warning
		/// with 2, and 0 logs nothing.
		/// </summary>
		private static void FailPendingItems(IRun run, JobStatus[] withStatus)
		{
			int count = run.FailJobs(withStatus);
			if (count > 0)
			{   
				Log.Warning(Messages.DMPNotAvailableJobsForcedToFailed.FormatInvariant(count));
			}
		}

		private static void KeepCameraOffloadJobsAlive(IRun run, JobStatus[] withStatus)
		{
			run.KeepJobsAlive(withStatus);
		}
	}
}
