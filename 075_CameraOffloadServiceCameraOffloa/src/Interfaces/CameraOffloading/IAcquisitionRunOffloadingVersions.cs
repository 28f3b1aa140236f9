/*
 * Declares the successive versions of the acquisition run offloading API, each as its own
 * interface with its own parameter and model types. Each start method returns its parameters type
 * wrapped in a Result, and each query returns the model type of the same generation. Version 6
 * adds run activities and single camera offload jobs; version 7 declares only the activity calls,
 * with second-generation activity types.
 */
using System.Diagnostics.CodeAnalysis;
using Core.Shared.Utilities.Interfaces;
using CameraOffloadService.CameraOffload.Interfaces.FileRegistration;
using CameraOffloadService.CameraOffload.Interfaces.Generic;
using CameraOffloadService.CameraOffload.Interfaces.CameraOffloadJob;
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.AcquisitionRunActivity;
using CameraOffloadService.Interfaces.CameraOffloadJob;

namespace CameraOffloadService.CameraOffload.Interfaces.CameraOffloading
{
	public interface IAcquisitionRunOffloading2
	{
		[SuppressMessage("StyleCop", "SA1629", Justification = "To be removed.")]
		Result<StartAcquisitionRunParameters2> StartAcquisitionRun(StartAcquisitionRunParameters2 parameters);
	}

	public interface IAcquisitionRunOffloading3
	{
		Result<StartAcquisitionRunParameters3> StartAcquisitionRun(StartAcquisitionRunParameters3 parameters);
		
		Result<AcquisitionRunModel3> GetAcquisitionRun(string acquisitionRunId);
	}

	public interface IAcquisitionRunOffloading5
	{
		Result<StartAcquisitionRunParameters5> StartAcquisitionRun(StartAcquisitionRunParameters5 parameters);

		Result<AcquisitionRunModel5> GetAcquisitionRun(string acquisitionRunId);
	}

	public interface IAcquisitionRunOffloading6
	{
		Result<StartAcquisitionRunParameters6> StartAcquisitionRun(StartAcquisitionRunParameters6 parameters);

		Result<AcquisitionRunModel6> GetAcquisitionRun(string acquisitionRunId);

        Result<StartAcquisitionRunActivityParameters> StartAcquisitionRunActivity(StartAcquisitionRunActivityParameters parameters);

        Result<AcquisitionRunActivityModel> GetAcquisitionRunActivity(string acquisitionRunActivityId);

        /// <summary>
        /// This returns a Result with no value, so stopping reports only success or failure.
        /// </summary>
        Result StopAcquisitionRunActivity(string acquisitionRunActivityId, StopAcquisitionRunActivityParameters parameters);

        /// <summary>
        /// Starts a single camera offload job; like the run and activity starts, its Result carries
        /// the parameters type.
        /// </summary>
        Result<StartCameraOffloadJobParameters6> StartCameraOffloadJob(StartCameraOffloadJobParameters6 parameters);

        Result<CameraOffloadJobModel6> GetCameraOffloadJob(string cameraOffloadJobId);
	}

	/// <summary>
	/// This version declares no run or job methods.
	/// </summary>
	public interface IAcquisitionRunOffloading7
	{
        Result<StartAcquisitionRunActivityParameters2> StartAcquisitionRunActivity(StartAcquisitionRunActivityParameters2 parameters);

        Result<AcquisitionRunActivityModel2> GetAcquisitionRunActivity(string acquisitionRunActivityId);
	}
}
