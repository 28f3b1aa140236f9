namespace CameraOffloadService.CameraOffload.Interfaces.CameraOffloading
{
	/// <summary>
	/// Raises the offloading events that follow an outcome at DMP.
	/// </summary>
	public interface IRaiseAcquisitionRunOffloadingEvents
	{
		void RaiseAcquisitionFileRegistered(AcquisitionRunOffloadingAcquisitionFileEventArgs args);
		void RaiseAcquisitionFileRegistrationFailed(AcquisitionRunOffloadingEventArgs args);
		void RaiseMetadataPublished(AcquisitionRunOffloadingEventArgs args);
		void RaiseMetadataPublishFailed(AcquisitionRunOffloadingEventArgs args);
	}
}
