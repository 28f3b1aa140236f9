using System;
using System.Threading.Tasks;

using CameraOffloadService.Interfaces.MetadataInfo;
using CameraOffloadService.Interfaces.MetadataJob;

namespace CameraOffloadService.Interfaces
{
    /// <summary>
    /// Metadata save and service info calls; a default timeout is TimeSpan.Zero, and how zero is
    /// treated is left to the implementation.
    /// </summary>
    public interface IMetadata
    {
        /// <param name="metadataParameters">The properties for metadata.</param>
        /// <param name="timeout">The request timeout.</param>
        Task SaveMetadataAsync(MetadataJobParameters metadataParameters, TimeSpan timeout = default);

        /// <summary>
        /// Gets the metadata service information.
        /// </summary>
        /// <param name="timeout">The request timeout.</param>
        /// <returns>The <see cref="MetadataInfoModel"/>.</returns>
        Task<MetadataInfoModel> GetInfoAsync(TimeSpan timeout = default);
    }
}
