using CameraOffloadService.CameraOffload.Interfaces.CameraOffloading;
using CameraOffloadService.Interfaces.AcquisitionRun;
using Core.Shared.Utilities.Generics;
using Core.Shared.Utilities.Interfaces;

namespace CameraOffloadService.CameraOffload.AcquisitionRun
{
	/// <summary>
	/// Camera offloading API class 2.
	/// </summary>
	public class AcquisitionRunOffloading2 : AcquisitionRunOffloading, IAcquisitionRunOffloading2
	{
		#region Construction

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dependencies">Dependencies instance.</param>
		public AcquisitionRunOffloading2(AcquisitionRunOffloadingDependencies dependencies)
			: base(dependencies)
		{
		}

		#endregion

		#region v2 Interface Methods

		/// <summary>
		/// Start an acquisition run.
		/// </summary>
		/// <param name="parameters">Start acquisition run parameters model instance.</param>
		/// <returns>Result of creating a camera offload job. The camera offload job model instance is provided on success.</returns>
		Result<StartAcquisitionRunParameters2> IAcquisitionRunOffloading2.StartAcquisitionRun(StartAcquisitionRunParameters2 parameters)
		{
			// Each older version is turned into the version 6 parameter model, handled by the
			// shared internal method, and then copied back into the caller's version. A null
			// parameter is passed on as null, and the internal method decides what that means.
			var result = InternalStartAcquisitionRun(parameters?.CloneTo<StartAcquisitionRunParameters6>());
			if (!result.IsSuccess)
			{
				// The error is carried over unchanged, so callers of version 2 see the same
				// failure as callers of version 6.
				return Result.Fail<StartAcquisitionRunParameters2>(result.Error);
			}

			return Result.Ok(result.Value.CloneTo<StartAcquisitionRunParameters2>());
		}

		#endregion
	}
}
