/*
 * Tracks one camera offload job by writing status, timestamps, failure reason and acquisition file
 * id onto the model it wraps. The DMP outcome methods either finish or fail the job through
 * SetStatus, or only refresh its last-update time. SetStatus calls the completed callback once, on
 * the call that first leaves the model completed.
 */
using System;
using CameraOffloadService.CameraOffload.Interfaces.CameraOffloadJob;
using CameraOffloadService.CameraOffload.Interfaces.Generic;
using CameraOffloadService.CameraOffload.Resources;
using CameraOffloadService.Interfaces.CameraOffloadJob;
using CameraOffloadService.Interfaces.Extensions;
using Core.Shared.Utilities.DateTimeZone;
using Core.Shared.Utilities.Offloading;

namespace CameraOffloadService.CameraOffload.AcquisitionRun
{
	/// <summary>
	/// One camera offload job: its model, the file copy that offloads it, and its steps at DMP.
	/// A job registered at DMP that waits for its metadata finishes only when the metadata is saved.
	/// </summary>
	internal sealed class CameraOffloadJob : ICameraOffloadJob
	{
		private Action Completed { get; }
		private bool WaitForMetadata { get; }

		public CameraOffloadJobModel6 Model { get; }
		public OffloadFileJob OffloadFileJob { get; set; }
		/// <summary>
		/// The cast is by number, so JobStatus and CameraOffloadJobStatus must keep matching
		/// values.
		/// </summary>
		public JobStatus Status => (JobStatus)Model.Status;
		public bool IsCompleted => Model.IsCompleted;

		public CameraOffloadJob(CameraOffloadJobModel6 model, bool waitForMetadata, Action completed)
		{
			Model = model;
			WaitForMetadata = waitForMetadata;
			Completed = completed;
		}

		/// <summary>
		/// A job that has ended keeps its state.
		/// </summary>
		public void SetStatus(CameraOffloadJobStatus status)
		{
			if (Model.IsCompleted)
			{
				return;
			}

			var now = HighResolutionDateTime.NowInUtc;
			Model.Status = status;
			Model.LastUpdatedAtUtc = now;
			// This is checked after the write. For example, Registering to Finished gives
			// FinishedAtUtc the same instant as LastUpdatedAtUtc and then calls Completed.
			if (Model.IsCompleted)
			{
				Model.FinishedAtUtc = now;
				Completed();
			}
		}

		public void Fail(string failureReason)
		{
			if (Model.IsCompleted)
			{
				return;
			}

			// The reason is set before SetStatus so it is already on the model when the completed
			// callback runs.
			Model.FailureReason = failureReason;
			SetStatus(CameraOffloadJobStatus.Failed);
		}

		public void KeepAlive()
		{
			Model.LastUpdatedAtUtc = HighResolutionDateTime.NowInUtc;
		}

		public void AcquisitionFileRegisteredAtDMP(string acquisitionFileId)
		{
			Model.AcquisitionFileId = acquisitionFileId;
			// When metadata is awaited, the job keeps its current status and holds the id, which
			// IsWaitingForMetadata then requires.
			if (WaitForMetadata)
			{
				KeepAlive();
				return;
			}

			SetStatus(CameraOffloadJobStatus.Finished);
		}

		public void RegisterAtDMPFailed()
		{
			Fail(Messages.RegisterFileAtDMPFailed);
		}

		public void MetadataPublishedAtDMP()
		{
			if (IsWaitingForMetadata())
			{
				SetStatus(CameraOffloadJobStatus.Finished);
				return;
			}

			KeepAlive();
		}

		public void PublishMetadataAtDMPFailed()
		{
			if (IsWaitingForMetadata())
			{
				Fail(Messages.PublishMetadataAtDMPFailed);
				return;
			}

			KeepAlive();
		}

		public CameraOffloadJobModel6 ToCameraOffloadJobModel() => new CameraOffloadJobModel6().UpdateWith(Model);

		public AcquisitionFileModel ToAcquisitionFileModel() => new AcquisitionFileModel().UpdateWith(Model);

		/// <summary>
		/// True only for a job still Registering that has an acquisition file id and awaits
		/// metadata; in any other case the metadata outcomes only refresh the timestamp.
		/// </summary>
		private bool IsWaitingForMetadata() =>
			WaitForMetadata && Model.Status == CameraOffloadJobStatus.Registering && !string.IsNullOrEmpty(Model.AcquisitionFileId);
	}
}
