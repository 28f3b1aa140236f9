/*
 * Parameter bag passed to IMetadata.SaveMetadataAsync, holding the target entity type and id, the
 * metadata property values and an access token.
 */
using System.Collections.Generic;

using Core.Shared.Interfaces.Property;

namespace CameraOffloadService.Interfaces.MetadataJob
{
    public sealed class MetadataJobParameters
    {
        public EntityType EntityType { get; set; }
        public string EntityId { get; set; }
        public IList<PropertyValue> Metadata { get; set; }
        public string DMPAccessToken { get; set; }
    }
}
