using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.CameraOffloadJob;

namespace CameraOffloadService.CameraOffload.Interfaces.CameraOffloading
{
	/// <summary>
	/// Acquisition run offloading event arguments base class.
	/// </summary>
	public class AcquisitionRunOffloadingEventArgs
	{
		/// <summary>
		/// Acquisition run model.
		/// </summary>
		public AcquisitionRunModel6 AcquisitionRunModel { get; protected set; }

		/// <summary>
		/// Camera offload job model.
		/// </summary>
		public CameraOffloadJobModel6 CameraOffloadJobModel { get; protected set; }

		/// <summary>
		/// Casts a tuple of run and job model to event arguments.
		/// </summary>
		public static implicit operator AcquisitionRunOffloadingEventArgs((AcquisitionRunModel6 acquisitionRunModel, CameraOffloadJobModel6 cameraOffloadJobModel) args)
		{
			return new AcquisitionRunOffloadingEventArgs
			{
				AcquisitionRunModel = args.acquisitionRunModel,
				CameraOffloadJobModel = args.cameraOffloadJobModel
			};
		}

		protected AcquisitionRunOffloadingEventArgs()
		{
		}
	}
}
