using CameraOffloadService.CameraOffload.Interfaces.CameraOffloading;
using CameraOffloadService.Interfaces.AcquisitionRun;
using Core.Shared.Utilities.Generics;
using Core.Shared.Utilities.Interfaces;

namespace CameraOffloadService.CameraOffload.AcquisitionRun
{
	/// <summary>
	/// Camera offloading API class 3.
	/// </summary>
	public class AcquisitionRunOffloading3 : AcquisitionRunOffloading2, IAcquisitionRunOffloading3
	{
		#region Construction

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dependencies">Dependencies instance.</param>
		public AcquisitionRunOffloading3(AcquisitionRunOffloadingDependencies dependencies)
			: base(dependencies)
		{
		}

		#endregion

		#region v3 Interface Methods

		/// <summary>
		/// Start an acquisition run.
		/// </summary>
		/// <param name="parameters">Start acquisition run parameters model instance.</param>
		/// <returns>Result of creating a camera offload job. The camera offload job model instance is provided on success.</returns>
		Result<StartAcquisitionRunParameters3> IAcquisitionRunOffloading3.StartAcquisitionRun(StartAcquisitionRunParameters3 parameters)
		{
			// Version 3 parameters are widened to version 6 before the call. On success, the
			// result is cloned back to version 3.
			var result = InternalStartAcquisitionRun(parameters?.CloneTo<StartAcquisitionRunParameters6>());
			if (!result.IsSuccess)
			{
				return Result.Fail<StartAcquisitionRunParameters3>(result.Error);
			}

			return Result.Ok(result.Value.CloneTo<StartAcquisitionRunParameters3>());
		}

		/// <summary>
		/// Get an acquisition run.
		/// </summary>
		/// <param name="acquisitionRunId">Data acquisition run ID.</param>
		/// <returns>Result of getting an acquisition run. The acquisition run model instance is provided on success.</returns>
		Result<AcquisitionRunModel3> IAcquisitionRunOffloading3.GetAcquisitionRun(string acquisitionRunId)
		{
			// The version 6 run model is cloned into the version 3 shape, so callers get a copy
			// and not the shared model.
			var result = InternalGetAcquisitionRun(acquisitionRunId);
			if (!result.IsSuccess)
			{
				return Result.Fail<AcquisitionRunModel3>(result.Error);
			}

			return Result.Ok(result.Value.CloneTo<AcquisitionRunModel3>());
		}

		#endregion
	}
}
