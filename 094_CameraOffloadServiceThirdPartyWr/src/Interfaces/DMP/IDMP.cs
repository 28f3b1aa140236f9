/*
 * Defines the DMP operations the camera offload service calls: version lookup, starting and
 * stopping a job, registering an acquisition file under a job, and saving metadata for an entity.
 * All but version lookup report their outcome through Result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CameraOffloadService.Interfaces;
using Core.Shared.Interfaces.Property;
using Core.Shared.Utilities.Interfaces;

namespace CameraOffloadService.ThirdPartyWrappers.Interfaces.DMP
{
    public interface IDMP
    {
        Task<IReadOnlyDictionary<string, string>> GetVersionsAsync();
        Task<Result<string>> StartJobAsync(string acquisitionRunId, string datasetId, string[] processors, string accessToken);
        Task<Result> StopJobAsync(string acquisitionRunId, string jobId, string accessToken);
        Task<Result<string>> RegisterAcquisitionFileAsync(string acquisitionRunId, string jobId, string relativeFilePath, string accessToken);
        Task<Result> SaveMetadataAsync(EntityType entityType, string entityId, IPropertyValue[] metadata, string accessToken);
    }
}
