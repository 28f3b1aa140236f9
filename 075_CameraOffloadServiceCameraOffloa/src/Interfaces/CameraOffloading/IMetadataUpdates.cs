/*
 * Callbacks reporting whether a job's metadata was saved, needs a retry or failed, each keyed by
 * run and job id.
 */
using System.Diagnostics.CodeAnalysis;

namespace CameraOffloadService.CameraOffload.Interfaces.CameraOffloading
{
	[SuppressMessage("StyleCop", "SA1649", Justification = "Too short to do extra file.")]
	[SuppressMessage("StyleCop", "SA1402", Justification = "Update related callbacks.")]
	public interface IMetadataUpdates
	{
		void MetadataSaved(string runId, string jobId);
		void MetadataSaveRetryNeeded(string runId, string jobId);
		void MetadataSaveFailed(string runId, string jobId);
	}
}
