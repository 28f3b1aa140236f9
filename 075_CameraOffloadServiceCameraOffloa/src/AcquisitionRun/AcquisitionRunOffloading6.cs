using CameraOffloadService.CameraOffload.Interfaces.CameraOffloading;
using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.AcquisitionRunActivity;
using CameraOffloadService.Interfaces.CameraOffloadJob;
using Core.Shared.Utilities.Generics;
using Core.Shared.Utilities.Interfaces;

namespace CameraOffloadService.CameraOffload.AcquisitionRun
{
    /// <summary>
    /// Camera offloading API class 6.
    /// </summary>
    public class AcquisitionRunOffloading6 : AcquisitionRunOffloading5, IAcquisitionRunOffloading6
	{
		#region Construction

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dependencies">Dependencies instance.</param>
		public AcquisitionRunOffloading6(AcquisitionRunOffloadingDependencies dependencies)
			: base(dependencies)
		{
		}

		#endregion

		#region v6 Interface Methods

		/// <summary>
		/// Start an acquisition run.
		/// </summary>
		/// <param name="parameters">Start acquisition run parameters model instance.</param>
		/// <returns>Result of creating a camera offload job. The camera offload job model instance is provided on success.</returns>
		Result<StartAcquisitionRunParameters6> IAcquisitionRunOffloading6.StartAcquisitionRun(StartAcquisitionRunParameters6 parameters)
		{
			// Version 6 parameters match the internal model, so no clone is needed and the
			// internal result is returned as it is.
			return InternalStartAcquisitionRun(parameters);
		}

        /// <summary>
        /// Get an acquisition run.
        /// </summary>
        /// <param name="acquisitionRunId">Data acquisition run ID.</param>
        /// <returns>Result of getting an acquisition run. The acquisition run model instance is provided on success.</returns>
        Result<AcquisitionRunModel6> IAcquisitionRunOffloading6.GetAcquisitionRun(string acquisitionRunId)
		{
			// The internal version 6 model is returned directly and not copied. FileRegistration
			// reads runs through this interface.
			return InternalGetAcquisitionRun(acquisitionRunId);
		}

		/// <summary>
		/// Start an acquisition run activity.
		/// </summary>
		/// <param name="parameters">Acquisition run activity parameters model instance.</param>
		/// <returns>Result of creating an acquisition run activity. The acquisition run activity model instance is provided on success.</returns>
		Result<StartAcquisitionRunActivityParameters> IAcquisitionRunOffloading6.StartAcquisitionRunActivity(StartAcquisitionRunActivityParameters parameters)
		{
            // Activity methods here are a step behind. The internal model is the version 2
            // activity parameters, so this version 1 input is widened and the result narrowed
            // back.
            var result = InternalStartAcquisitionRunActivity(parameters?.CloneTo<StartAcquisitionRunActivityParameters2>());
            if (!result.IsSuccess)
            {
                return Result.Fail<StartAcquisitionRunActivityParameters>(result.Error);
            }

            return Result.Ok(result.Value.CloneTo<StartAcquisitionRunActivityParameters>());
        }

        /// <summary>
        /// Update an acquisition run activity.
        /// </summary>
        /// <param name="acquisitionRunActivityId">Acquisition run activity ID.</param>
        /// <param name="parameters">Update acquisition run activity parameters instance.</param>
        /// <returns>Result of stopping an acquisition run activity.</returns>
        Result IAcquisitionRunOffloading6.StopAcquisitionRunActivity(string acquisitionRunActivityId, StopAcquisitionRunActivityParameters parameters)
		{
			// The stop parameters have only one version, so they are passed through without
			// conversion.
			return InternalStopAcquisitionRunActivity(acquisitionRunActivityId, parameters);
		}

		/// <summary>
		/// Get an acquisition run activity.
		/// </summary>
		/// <param name="acquisitionRunActivityId">Acquisition run activity ID.</param>
		/// <returns>Result of getting an acquisition run activity. The acquisition run activity model instance is provided on success.</returns>
		Result<AcquisitionRunActivityModel> IAcquisitionRunOffloading6.GetAcquisitionRunActivity(string acquisitionRunActivityId)
		{
            // The internal activity model is version 2, so it is cloned down to the version 1
            // model for this interface.
            var result = InternalGetAcquisitionRunActivity(acquisitionRunActivityId);
            if (!result.IsSuccess)
            {
                return Result.Fail<AcquisitionRunActivityModel>(result.Error);
            }
            return Result.Ok(result.Value.CloneTo<AcquisitionRunActivityModel>());
        }

		/// <summary>
		/// Start a camera offload job.
		/// </summary>
		/// <param name="parameters">Start camera offload job parameters model instance.</param>
		/// <returns>Result of creating a camera offload job. The camera offload job model instance is provided on success.</returns>
		Result<StartCameraOffloadJobParameters6> IAcquisitionRunOffloading6.StartCameraOffloadJob(StartCameraOffloadJobParameters6 parameters)
		{
			// The job parameters and model are already version 6, so the call is passed straight
			// through.
			return InternalStartCameraOffloadJob(parameters);
		}

		/// <summary>
		/// Get a camera offload job.
		/// </summary>
		/// <param name="cameraOffloadJobId">Camera offload job ID.</param>
		/// <returns>Result of getting a camera offload job. The camera offload job model instance is provided on success.</returns>
		Result<CameraOffloadJobModel6> IAcquisitionRunOffloading6.GetCameraOffloadJob(string cameraOffloadJobId)
		{
			// FileRegistration relies on this returning the job's IsCompleted flag and
			// RelativeAcquisitionFileLocation.
			return InternalGetCameraOffloadJob(cameraOffloadJobId);
		}

		#endregion
	}
}
