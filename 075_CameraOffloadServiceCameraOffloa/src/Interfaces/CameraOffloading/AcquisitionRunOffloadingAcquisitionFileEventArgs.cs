using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.Generics;
using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.CameraOffloadJob;

namespace CameraOffloadService.CameraOffload.Interfaces.CameraOffloading
{
	/// <summary>
	/// Acquisition run offloading acquisition file event arguments class.
	/// </summary>
	public sealed class AcquisitionRunOffloadingAcquisitionFileEventArgs : AcquisitionRunOffloadingEventArgs
	{
		#region Properties

		/// <summary>
		/// Acquisition file model.
		/// </summary>
		public AcquisitionFileModel AcquisitionFileModel { get; private set; }

		#endregion

		#region Casts

		/// <summary>
		/// Casts a tuple to an acquisition run offloading acquisition file event arguments instance.
		/// </summary>
		/// <param name="args">Tuple to cast.</param>
		/// <returns>Cast acquisition run offloading acquisition file event arguments instance.</returns>
		public static implicit operator AcquisitionRunOffloadingAcquisitionFileEventArgs((AcquisitionRunModel6 acquisitionRunModel, CameraOffloadJobModel6 cameraOffloadJobModel, AcquisitionFileModel acquisitionFileModel) args)
		{
			// This conversion is the only construction path because the constructor is private.
			// The tuple order is run model, job model, then file model, and each model is stored
			// as the given reference.
			return new AcquisitionRunOffloadingAcquisitionFileEventArgs
			{
				AcquisitionRunModel = args.acquisitionRunModel,
				CameraOffloadJobModel = args.cameraOffloadJobModel,
				AcquisitionFileModel = args.acquisitionFileModel
			};
		}

		#endregion

		#region Construction

		/// <summary>
		/// No-args constructor. 
		/// </summary>
		private AcquisitionRunOffloadingAcquisitionFileEventArgs()
		{
		}

		#endregion
	}
}
