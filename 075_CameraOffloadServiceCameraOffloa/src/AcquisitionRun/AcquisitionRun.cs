/*
 * Holds the state of one acquisition run: its mutable model, the DMP access token it was started
 * with, and dictionaries of its camera offload jobs and activities keyed by id. The owner adds
 * entries to these dictionaries directly. GetJob, FailJobs and KeepJobsAlive act on the jobs.
 * ToAcquisitionRunModel recounts the model's counters from the current jobs and activities, then
 * returns a new model filled from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CameraOffloadService.CameraOffload.Interfaces.AcquisitionRun;
using CameraOffloadService.CameraOffload.Interfaces.CameraOffloadJob;
using CameraOffloadService.CameraOffload.Interfaces.Generic;
using CameraOffloadService.CameraOffload.Resources;
using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.AcquisitionRunActivity;
using CameraOffloadService.Interfaces.CameraOffloadJob;
using CameraOffloadService.Interfaces.Extensions;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.Interfaces;

namespace CameraOffloadService.CameraOffload.AcquisitionRun
{
	/// <summary>
	/// One acquisition run: its model, the DMP access token it was started with, its jobs and
	/// activities. The counters of the model are taken from the jobs and activities when a copy is made.
	/// </summary>
	internal sealed class AcquisitionRun : IAcquisitionRun
	{
		public AcquisitionRunModel6 Model { get; }
		public string DMPAccessToken { get; }
		/// <summary>
		/// Keyed by camera offload job id. AcquisitionRunOffloading searches these dictionaries
		/// across all runs when it looks up a job.
		/// </summary>
		public Dictionary<string, CameraOffloadJob> Jobs { get; } = new Dictionary<string, CameraOffloadJob>();
		public Dictionary<string, AcquisitionRunActivityModel2> Activities { get; } = new Dictionary<string, AcquisitionRunActivityModel2>();

		public AcquisitionRun(AcquisitionRunModel6 model, string dmpAccessToken)
		{
			Model = model;
			DMPAccessToken = dmpAccessToken;
		}

		public Result<ICameraOffloadJob> GetJob(string cameraOffloadJobId)
		{
			// A null id is replaced by an empty string because Dictionary.TryGetValue throws on a
			// null key. The failure message still shows the id as it was passed.
			return Jobs.TryGetValue(cameraOffloadJobId ?? string.Empty, out var job)
				? Result.Ok<ICameraOffloadJob>(job)
				: Result.Fail<ICameraOffloadJob>(Messages.CameraOffloadJobNotFound.FormatInvariant(cameraOffloadJobId));
		}

		public int FailJobs(JobStatus[] withStatus)
		{
			// The matching jobs are collected into a list before any of them is failed, so the
			// count returned is the number selected. Example: statuses Running, Finished and
			// Running with withStatus [Running] fail two jobs and return 2.
			var jobs = Jobs.Values.Where(x => withStatus.Contains(x.Status)).ToList();
			foreach (var job in jobs)
			{
				job.Fail(Messages.DMPNotAvailable);
			}

			return jobs.Count;
		}

		public void KeepJobsAlive(JobStatus[] withStatus)
		{
			foreach (var job in Jobs.Values.Where(x => withStatus.Contains(x.Status)))
			{
				job.KeepAlive();
			}
		}

		public AcquisitionRunModel6 ToAcquisitionRunModel()
		{
			var jobs = Jobs.Values.Select(x => x.Model).ToList();
			// Each call recounts from scratch, so the counters match the current jobs. In-progress
			// is decided by IsCompleted, not by a status. Example: jobs Finished, Failed and
			// Running give 1 in progress, 1 finished, 1 failed and 0 stale.
			Model.NrOfInProgressOffloads = (uint)jobs.Count(x => !x.IsCompleted);
			Model.NrOfFinishedOffloads = (uint)jobs.Count(x => x.Status == CameraOffloadJobStatus.Finished);
			Model.NrOfFailedOffloads = (uint)jobs.Count(x => x.Status == CameraOffloadJobStatus.Failed);
			Model.NrOfStaleOffloads = (uint)jobs.Count(x => x.Status == CameraOffloadJobStatus.Stale);
			Model.BytesOffloaded = (ulong)jobs.Sum(x => x.BytesOffloaded);
			// Durations are summed as ticks and turned back into a single TimeSpan.
			Model.TimeSpentOffloading = TimeSpan.FromTicks(jobs.Sum(x => x.TimeSpentOffloading.Ticks));

			var activities = Activities.Values.ToList();
			Model.NrOfInProgressActivities = (uint)activities.Count(x => !x.IsCompleted);
			Model.NrOfFinishedActivities = (uint)activities.Count(x => x.Status == AcquisitionRunActivityStatus.Stopped);
			Model.NrOfFailedActivities = (uint)activities.Count(x => x.Status == AcquisitionRunActivityStatus.Failed);
			Model.NrOfStaleActivities = (uint)activities.Count(x => x.Status == AcquisitionRunActivityStatus.Stale);

			// The caller receives a new AcquisitionRunModel6 filled from Model by UpdateWith, not
			// Model itself, although Model now also holds the recounted values.
			return new AcquisitionRunModel6().UpdateWith(Model);
		}
	}
}
