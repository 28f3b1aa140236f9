/*
 * Works the same way as GetEntityType but reads IdAttribute. For example,
 * GeneralMetadata.ImageType yields its Id string, while Unknown, which has no attribute, yields
 * string.Empty.
 */
using System;
using CameraOffloadService.Interfaces.Attributes;

namespace CameraOffloadService.Interfaces.Extensions
{
    public static class IdAttributeExtensions
    {
        public static string GetId(this Enum value)
        {
            IdAttribute[] attributes = (IdAttribute[]) value.GetType().GetField(value.ToString()).
                GetCustomAttributes(typeof(IdAttribute), false);
            if (attributes.Length == 0)
            {
                return string.Empty;
            }

            return attributes[0].Id;
        }
    }
}
