using System;

namespace CameraOffloadService.CameraOffload.Interfaces.CameraOffloading
{
	/// <summary>
	/// Offloading events; each carries the run and job models as they are after the change.
	/// </summary>
	public interface IAcquisitionRunOffloadingEvents
	{
		event Action<AcquisitionRunOffloadingEventArgs> CameraOffloadJobUpdated;
		event Action<AcquisitionRunOffloadingAcquisitionFileEventArgs> AcquisitionFileRegistered;
		event Action<AcquisitionRunOffloadingEventArgs> AcquisitionFileRegistrationFailed;
		event Action<AcquisitionRunOffloadingEventArgs> MetadataPublished;
		event Action<AcquisitionRunOffloadingEventArgs> MetadataPublishFailed;
	}
}
