/*
 * Contract of a metadata service: read its info, or save metadata described by
 * MetadataJobParameters, each with an optional timeout.
 */
using System;
using System.Threading.Tasks;
using CameraOffloadService.Interfaces.MetadataInfo;
using CameraOffloadService.Interfaces.MetadataJob;

namespace CameraOffloadService.Interfaces
{
    public interface IMetadata
    {
        Task<MetadataInfoModel>       GetInfoAsync(TimeSpan timeout = default);
        Task                          SaveMetadataAsync(MetadataJobParameters metadataParameters, TimeSpan timeout = default);
    }
}
