/*
 * Events published for file registration outcomes; only the success event carries its own
 * registered argument type.
 */
using System;

namespace CameraOffloadService.CameraOffload.Interfaces.FileRegistration
{
	public interface IFileRegistrationEvents
	{
		event Action<FileRegistrationRegisteredEventArgs> AcquisitionFileRegistered;
		event Action<FileRegistrationEventArgs> AcquisitionFileRegistrationRetryNeeded;
		event Action<FileRegistrationEventArgs> AcquisitionFileRegistrationFailed;
	}
}
