using System;
using System.Diagnostics;
using System.Threading;
using CameraOffloadService.Configuration;
using CameraOffloadService.CameraOffload.Interfaces.CameraOffloading;
using CameraOffloadService.CameraOffload.Interfaces.FileRegistration;
using CameraOffloadService.ThirdPartyWrappers.Interfaces.DMP;
using Core.Shared.Utilities.Dispatcher;
using Core.Shared.Utilities.Dispose;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.Formatters;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Interfaces.Dispatcher;
using Core.Shared.Utilities.Interfaces.Logging;
using Core.Shared.Utilities.Logging;
using Core.Shared.Utilities.Tasks;
using CameraOffloadService.Interfaces;

namespace CameraOffloadService.CameraOffload.FileRegistration
{
	/// <summary>
	/// File registration class.
	/// </summary>
	public sealed class FileRegistration : DisposableObjectBase, IFileRegistration, IFileRegistrationEvents
	{
		#region Private Constants

		/// <summary>
		/// This ID names the dispatcher created in the constructor, so it is also the name that
		/// identifies the queue wherever the dispatcher reports it.
		/// </summary>
		private const string DMPFilesDispatcherId = "DMPFilesDispatcher";

		#endregion

		#region Private Properties

		/// <summary>
		/// Acquisition run offloading API instance.
		/// </summary>
		private IAcquisitionRunOffloading AcquisitionRunOffloading { get; }

		/// <summary>
		/// Acquisition run offloading 6 API instance.
		/// </summary>
		private IAcquisitionRunOffloading6 AcquisitionRunOffloading6 { get; }

		/// <summary>
		/// DMP API instance.
		/// </summary>
		private IDMP DMP { get; }

		/// <summary>
		/// Timing configuration instance.
		/// </summary>
		private TimingConfiguration TimingConfiguration { get; }

		/// <summary>
		/// Retry pre-delay cancellation token source instance.
		/// </summary>
		private CancellationTokenSource RetryPreDelayCancellationTokenSource { get; }

		/// <summary>
		/// Dispatcher used for file registration.
		/// </summary>
		private Dispatcher Dispatcher { get; }

		#endregion

		#region Public Events

		/// <summary>
		/// Acquisition file registered event.
		/// </summary>
		public event Action<FileRegistrationRegisteredEventArgs> AcquisitionFileRegistered;

		/// <summary>
		/// Acquisition file registration retry needed.
		/// </summary>
		public event Action<FileRegistrationEventArgs> AcquisitionFileRegistrationRetryNeeded;

		/// <summary>
		/// Acquisition file registration failed.
		/// </summary>
		public event Action<FileRegistrationEventArgs> AcquisitionFileRegistrationFailed;

		#endregion

		#region Public Properties

		/// <summary>
		/// File registration events instance.
		/// </summary>
		public IFileRegistrationEvents Events => this;

		#endregion

		#region Construction

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="acquisitionRunOffloading">Acquisition run offloading API instance.</param>
		/// <param name="acquisitionRunOffloading6">Acquisition run offloading 6 API instance.</param>
		/// <param name="dmp">DMP API instance.</param>
		/// <param name="timingConfiguration">Timing configuration instance.</param>
		public FileRegistration(IAcquisitionRunOffloading acquisitionRunOffloading, IAcquisitionRunOffloading6 acquisitionRunOffloading6, IDMP dmp, TimingConfiguration timingConfiguration)
		{
			AcquisitionRunOffloading = acquisitionRunOffloading;
			AcquisitionRunOffloading6 = acquisitionRunOffloading6;
			DMP = dmp;
			TimingConfiguration = timingConfiguration;

			// Create dependent objects
			RetryPreDelayCancellationTokenSource = DisposeStack.Push(new CancellationTokenSource());
			// The dispatcher is not pushed onto DisposeStack like the token source, so
			// Dispose(bool) must dispose it explicitly.
			Dispatcher = new Dispatcher(DMPFilesDispatcherId, "Dispatcher for registering files at DMP");
		}

		#endregion

		#region IDisposable Implementation

		/// <summary>
		/// Dispose of object resources.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (IsDisposed)
			{
				return;
			}

			if (disposing)
			{
				// Cancelling first is meant to interrupt any retry pre-delay still waiting. The
				// dispatcher is disposed only after this, so a pending registration is not left
				// sleeping through a long retry interval.
				RetryPreDelayCancellationTokenSource.Cancel();
				Dispatcher.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Register file at DMP.
		/// </summary>
		/// <param name="runId">Run ID.</param>
		/// <param name="jobId">Job ID.</param>
		public void RegisterFile(string runId, string jobId)
		{
			EnqueueRegisterFile(runId, jobId);
		}

		/// <summary>
		/// Remove pending file registrations.
		/// </summary>
		/// <param name="runId">Run ID.</param>
		public void RemovePending(string runId)
		{
			// Work is posted with runId as its key, so this drops only the queued registrations
			// for that run. A registration that is already executing is not affected by this call.
			Dispatcher.Revoke(runId);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Enqueue file registration at DMP.
		/// </summary>
		/// <param name="runId">Run ID.</param>
		/// <param name="jobId">Job ID.</param>
		private void EnqueueRegisterFile(string runId, string jobId)
		{
			// This logs the backlog before the new item is queued, so the count does not include
			// the registration being added.
			LogPendingItems();

			// All registrations run one at a time on this dispatcher, and a retrying registration
			// holds up every item queued behind it.
			Dispatcher.Post(() => RegisterFileAtDMP(runId, jobId), DispatcherPriority.Normal, runId);
		}

		/// <summary>
		/// Register file at DMP.
		/// </summary>
		/// <param name="runId">Run ID.</param>
		/// <param name="jobId">Job ID.</param>
		private void RegisterFileAtDMP(string runId, string jobId)
		{
			var duration = Stopwatch.StartNew();

			// If the run or job cannot be loaded, the method returns without raising any event, so
			// subscribers never hear about that file.
			var acquisitionRunResult = AcquisitionRunOffloading6.GetAcquisitionRun(runId);
			if (acquisitionRunResult.IsFailure)
			{
				return;
			}

			var cameraOffloadJobResult = AcquisitionRunOffloading6.GetCameraOffloadJob(jobId);
			if (cameraOffloadJobResult.IsFailure)
			{
				return;
			}

			var acquisitionRunModel = acquisitionRunResult.Value;
			var cameraOffloadJobModel = cameraOffloadJobResult.Value;

			// Registration is skipped when either the run or the job is already completed. This
			// also covers items still in the queue after their run has finished.
			if (acquisitionRunModel.IsCompleted || cameraOffloadJobModel.IsCompleted)
			{
				// No need to do anything
				return;
			}

			// The access token is fetched again on every attempt rather than once, so a token that
			// is refreshed between retries is picked up.
			DMP.Retry(_ => DMP.RegisterAcquisitionFileAsync(acquisitionRunModel.AcquisitionRunId, acquisitionRunModel.DMPJobId, cameraOffloadJobModel.RelativeAcquisitionFileLocation, AcquisitionRunOffloading.GetDMPAccessToken(runId)).GetSafeResult())
				.SucceededWhen(args => args.result.IsSuccess)
				.WithSucceededAction(args =>
				{
					var acquisitionFileId = args.result.Value;

					Log.Information(Resources.Messages.RegisterFileSucceeded.FormatInvariant(cameraOffloadJobModel.RelativeAcquisitionFileLocation, acquisitionFileId));

					AcquisitionFileRegistered?.Invoke((runId, jobId, acquisitionFileId));
				})
				.RetryWhen(args => args.result.CanBeRetried && duration.Elapsed < TimingConfiguration.DMPMaximumRetryDuration)
				.WithRetryAction(_ =>
				{
					Log.Warning(Resources.Messages.DMPDownWillRetryFileRegistration.FormatInvariant(TimeSpanFormatter.Format(TimingConfiguration.DMPRetryInternal)));

					AcquisitionFileRegistrationRetryNeeded?.Invoke((runId, jobId));
				})
				.WithRetryPreDelay(TimingConfiguration.DMPRetryInternal, RetryPreDelayCancellationTokenSource.Token)
				.WithFailedAction(_ =>
				{
					Log.Warning(Resources.Messages.RegisterFileFailed.FormatInvariant(cameraOffloadJobModel.RelativeAcquisitionFileLocation));

					AcquisitionFileRegistrationFailed?.Invoke((runId, jobId));
				})
				.Execute();

			LogPendingItems();
		}

		/// <summary>
		/// Log pending items.
		/// </summary>
		private void LogPendingItems()
		{
			// Only normal-priority items are counted, which is the priority used by
			// EnqueueRegisterFile.
			var pendingCount = Dispatcher.GetNumberOfQueuedDispatcherItems(DispatcherPriority.Normal);
			if (pendingCount > 0)
			{
				Log.Information(Resources.Messages.Pending.FormatInvariant(pendingCount));
			}
		}

		#endregion

		#region Private Logging

		/// <summary>
		/// Log message.
		/// </summary>
		private static ILogMessage Log { get; } = new LogMessage(CameraOffloadService.Interfaces.Constants.LogOriginator, typeof(FileRegistration));

		#endregion
	}
}
