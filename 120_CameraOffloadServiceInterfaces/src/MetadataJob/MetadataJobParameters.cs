using Core.Shared.Interfaces.Property;
using System.Collections.Generic;

namespace CameraOffloadService.Interfaces.MetadataJob
{
    /// <summary>
    /// Data model with the parameters required to start
    /// a metadata job.
    /// </summary>
    public sealed class MetadataJobParameters
    {
        /// <summary>
        /// Get the entity type of the Metadat Job.
        /// </summary>
        public EntityType EntityType { get; set; }

        /// <summary>
        /// Get the id of the entity to start a new Metadata Job for.
        /// </summary>
        public string EntityId { get; set; }

        /// <summary>
        /// Get the metadata associated to the entity.
        /// </summary>
        public IList<PropertyValue> Metadata { get; set; }

        /// <summary>
        /// DMP Access Token
        /// </summary>
        public string DMPAccessToken { get; set; }
    }
}
