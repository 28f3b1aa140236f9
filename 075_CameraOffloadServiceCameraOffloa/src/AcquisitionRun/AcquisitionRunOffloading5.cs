using CameraOffloadService.CameraOffload.Interfaces.CameraOffloading;
using CameraOffloadService.Interfaces.AcquisitionRun;
using Core.Shared.Utilities.Generics;
using Core.Shared.Utilities.Interfaces;

namespace CameraOffloadService.CameraOffload.AcquisitionRun
{
	/// <summary>
	/// Camera offloading API class 5.
	/// </summary>
	public class AcquisitionRunOffloading5 : AcquisitionRunOffloading3, IAcquisitionRunOffloading5
	{
		#region Construction

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dependencies">Dependencies instance.</param>
		public AcquisitionRunOffloading5(AcquisitionRunOffloadingDependencies dependencies)
			: base(dependencies)
		{
		}

		#endregion

		#region v5 Interface Methods

		/// <summary>
		/// Start an acquisition run.
		/// </summary>
		/// <param name="parameters">Start acquisition run parameters model instance.</param>
		/// <returns>Result of creating a camera offload job. The camera offload job model instance is provided on success.</returns>
		Result<StartAcquisitionRunParameters5> IAcquisitionRunOffloading5.StartAcquisitionRun(StartAcquisitionRunParameters5 parameters)
		{
			// This is the same widening to version 6 and narrowing back as in the earlier
			// versions, applied to version 5 parameters.
			var result = InternalStartAcquisitionRun(parameters?.CloneTo<StartAcquisitionRunParameters6>());

			if (!result.IsSuccess)
			{
				return Result.Fail<StartAcquisitionRunParameters5>(result.Error);
			}

			return Result.Ok(result.Value.CloneTo<StartAcquisitionRunParameters5>());
		}

		/// <summary>
		/// Get an acquisition run.
		/// </summary>
		/// <param name="acquisitionRunId">Data acquisition run ID.</param>
		/// <returns>Result of getting an acquisition run. The acquisition run model instance is provided on success.</returns>
		Result<AcquisitionRunModel5> IAcquisitionRunOffloading5.GetAcquisitionRun(string acquisitionRunId)
		{
			// The version 6 run is cloned into the version 5 model before it is returned.
			var result = InternalGetAcquisitionRun(acquisitionRunId);
			if (!result.IsSuccess)
			{
				return Result.Fail<AcquisitionRunModel5>(result.Error);
			}


			return Result.Ok(result.Value.CloneTo<AcquisitionRunModel5>());
		}

		#endregion
	}
}
