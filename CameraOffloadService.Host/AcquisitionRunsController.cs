/*
 * Each action passes its route id or body to the offloading held by the injected Service and turns
 * the result into a response through the base controller's helpers: starts answer Created with the
 * new id or BadRequest, gets answer Ok or NotFound, and stops answer NoContent or BadRequest.
 * Routes of different versions sit side by side, so the same offloading object is reached through
 * the interface that matches each route's version.
 */
using CameraOffloadService.CameraOffload.Interfaces.CameraOffloading;
using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.AcquisitionRunActivity;
using CameraOffloadService.Interfaces.CameraOffloadJob;
using Core.Shared.Utilities.Middleware;
using Microsoft.AspNetCore.Mvc;

namespace CameraOffloadService.Host
{
    /// <summary>
    /// Acquisition runs, their activities and their camera offload jobs, at the routes that
    /// CameraOffloadService.Interfaces.Constants builds, each version handed to its interface of the
    /// offloading. Not an API controller, so that an empty body reaches the offloading's own
    /// parameter check.
    /// </summary>
    public sealed class AcquisitionRunsController : BaseController
    {
        private readonly Service _service;

        public AcquisitionRunsController(Service service) => _service = service;

        /// <summary>
        /// Both properties return the same offloading object, typed as the v6 or the v7 interface
        /// so that each action calls the members of its own route's version.
        /// </summary>
        private IAcquisitionRunOffloading6 Offloading6 => _service.Offloading;

        private IAcquisitionRunOffloading7 Offloading7 => _service.Offloading;

        [HttpPost("CameraOffloadService/v6/acquisitionruns")]
        public IActionResult StartAcquisitionRun([FromBody] StartAcquisitionRunParameters6 parameters)
        {
            var result = Offloading6.StartAcquisitionRun(parameters);
            // The id is handed over as a function, so result.Value is read only if the helper
            // calls it.
            return CreatedOrBadRequestResponse(result, () => result.Value.AcquisitionRunId);
        }

        [HttpGet("CameraOffloadService/v6/acquisitionruns/{acquisitionRunId}")]
        public IActionResult GetAcquisitionRun(string acquisitionRunId) => OkOrNotFoundResponse(Offloading6.GetAcquisitionRun(acquisitionRunId));

        /// <summary>
        /// The v1 stop routes call the offloading directly rather than through a versioned
        /// interface, unlike the v6 and v7 routes around them.
        /// </summary>
        [HttpDelete("CameraOffloadService/v1/acquisitionruns/{acquisitionRunId}")]
        public IActionResult StopAcquisitionRun(string acquisitionRunId) => NoContentOrBadRequestResponse(_service.Offloading.StopAcquisitionRun(acquisitionRunId));

        /// <summary>
        /// Activities are started and read through the v7 interface but stopped through v6, so
        /// changing one route's version leaves the others as they are.
        /// </summary>
        [HttpPost("CameraOffloadService/v7/acquisitionrunactivities")]
        public IActionResult StartAcquisitionRunActivity([FromBody] StartAcquisitionRunActivityParameters2 parameters)
        {
            var result = Offloading7.StartAcquisitionRunActivity(parameters);
            return CreatedOrBadRequestResponse(result, () => result.Value.AcquisitionRunActivityId);
        }

        [HttpGet("CameraOffloadService/v7/acquisitionrunactivities/{acquisitionRunActivityId}")]
        public IActionResult GetAcquisitionRunActivity(string acquisitionRunActivityId) => OkOrNotFoundResponse(Offloading7.GetAcquisitionRunActivity(acquisitionRunActivityId));

        /// <summary>
        /// The activity is named in the route, while how to stop it comes in the request body.
        /// </summary>
        [HttpDelete("CameraOffloadService/v6/acquisitionrunactivities/{acquisitionRunActivityId}")]
        public IActionResult StopAcquisitionRunActivity(string acquisitionRunActivityId, [FromBody] StopAcquisitionRunActivityParameters parameters) =>
            NoContentOrBadRequestResponse(Offloading6.StopAcquisitionRunActivity(acquisitionRunActivityId, parameters));

        [HttpPost("CameraOffloadService/v6/cameraoffloadjobs")]
        public IActionResult StartCameraOffloadJob([FromBody] StartCameraOffloadJobParameters6 parameters)
        {
            var result = Offloading6.StartCameraOffloadJob(parameters);
            return CreatedOrBadRequestResponse(result, () => result.Value.CameraOffloadJobId);
        }

        [HttpGet("CameraOffloadService/v6/cameraoffloadjobs/{cameraOffloadJobId}")]
        public IActionResult GetCameraOffloadJob(string cameraOffloadJobId) => OkOrNotFoundResponse(Offloading6.GetCameraOffloadJob(cameraOffloadJobId));

        [HttpDelete("CameraOffloadService/v1/cameraoffloadjobs/{cameraOffloadJobId}")]
        public IActionResult StopCameraOffloadJob(string cameraOffloadJobId) => NoContentOrBadRequestResponse(_service.Offloading.StopCameraOffloadJob(cameraOffloadJobId));
    }
}
