using CameraOffloadService.Interfaces.MetadataJob;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Middleware;
using Microsoft.AspNetCore.Mvc;

namespace CameraOffloadService.Host
{
    /// <summary>
    /// The metadata service (what MetadataProxy calls): its information, and saving an entity's
    /// metadata at DMP, which is queued and answered as accepted.
    /// </summary>
    [ApiController]
    public sealed class MetadataServiceController : BaseController
    {
        private readonly Service _service;

        public MetadataServiceController(Service service) => _service = service;

        [HttpGet("MetadataService/v1/info")]
        public IActionResult GetInfo() => OkOrNotFoundResponse(_service.Metadata.GetMetadataInfo());

        [HttpPost("MetadataService/v1/metadata")]
        public IActionResult SaveMetadata([FromBody] MetadataJobParameters parameters)
        {
            var saved = _service.Metadata.SaveMetadata(parameters);
            return AcceptedOrBadRequestResponse(saved.IsSuccess ? Result.Ok(parameters) : Result.Fail<MetadataJobParameters>(saved.Error), () => parameters.EntityId);
        }
    }
}
