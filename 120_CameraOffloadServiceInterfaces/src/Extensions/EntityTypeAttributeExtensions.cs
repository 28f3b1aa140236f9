/*
 * Finds the enum member's field by reflection and returns the EntityType from its
 * EntityTypeAttribute, or EntityType.Unknown if the member has none.
 */
using System;
using CameraOffloadService.Interfaces.Attributes;

namespace CameraOffloadService.Interfaces.Extensions
{
    public static class EntityTypeAttributeExtensions
    {
        public static EntityType GetEntityType(this Enum value)
        {
            // An undefined number or a combined value has no field with that name, so GetField
            // returns null and this line throws NullReferenceException.
            EntityTypeAttribute[] attributes = (EntityTypeAttribute[]) value.GetType().GetField(value.ToString()).
                GetCustomAttributes(typeof(EntityTypeAttribute), false);
            if (attributes.Length == 0)
            {
                return EntityType.Unknown;
            }

            return attributes[0].EntityType;
        }
    }
}
