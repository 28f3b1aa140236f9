/*
 * Callbacks reporting a job's file registration outcome. Only the success callback carries the
 * registered acquisition file id; retry and failure give just run and job.
 */
using System.Diagnostics.CodeAnalysis;

namespace CameraOffloadService.CameraOffload.Interfaces.FileRegistration
{
	[SuppressMessage("StyleCop", "SA1649", Justification = "Too short to do extra file.")]
	[SuppressMessage("StyleCop", "SA1402", Justification = "Update related callbacks.")]
	public interface IFileRegistrationUpdates
	{
		void AcquisitionFileRegistered(string runId, string jobId, string acquisitionFileId);
		void AcquisitionFileRegistrationRetryNeeded(string runId, string jobId);
		void AcquisitionFileRegistrationFailed(string runId, string jobId);
	}
}
