/*
 * Attribute that ties an enum member to an EntityType, as AcquisitionImageType members use it;
 * GetEntityType reads it back.
 */
using System;

namespace CameraOffloadService.Interfaces.Attributes
{
    public sealed class EntityTypeAttribute : Attribute
    {
        public EntityType EntityType { get; }

        public EntityTypeAttribute(EntityType entityType)
        {
            this.EntityType = entityType;
        }
    }
}
