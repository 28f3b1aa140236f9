
/*
 * Requests file registration for a job and drops a run's pending requests.
 */
namespace CameraOffloadService.CameraOffload.Interfaces.FileRegistration
{
	public interface IFileRegistration
	{
		IFileRegistrationEvents Events { get; }

		void RegisterFile(string runId, string jobId);
		void RemovePending(string runId);
	}
}
