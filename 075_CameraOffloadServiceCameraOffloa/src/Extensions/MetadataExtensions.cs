using Core.Shared.Interfaces.Property;
using Core.Shared.Utilities.Extensions;
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.CameraOffloadJob;
using System.Collections.Generic;
using PropertyValue = Core.Shared.Interfaces.Property.PropertyValue;

namespace CameraOffloadService.CameraOffload.Extensions
{
    /// <summary>
    /// Metadata extension methods.
    /// </summary>
    public static class MetadataExtensions
    {
        /// <summary>
        /// Extend metadata with image type.
        /// </summary>
        /// <param name="metadata">Metadata to extend.</param>
        /// <param name="acquisitionImageType">Acquisition image type to add.</param>
        /// <returns>New metadata with image type added.</returns>
        public static PropertyValue[] ExtendWithImageType(this PropertyValue[] metadata, AcquisitionImageType acquisitionImageType)
        {
            // The image type entry always comes first and is followed by the caller's entries in
            // their original order. No duplicate check is done, so metadata that already holds an
            // image type ends up with two entries. A null or empty array returns a one-element
            // array, and the input array is never modified.
            var result = new List<PropertyValue>
            {
                PropertyValue.Create(GeneralMetadata.ImageType.GetDescription(), acquisitionImageType.GetDescription())
            };

            if (!metadata.IsNullOrEmpty())
            {
                result.AddRange(metadata);
            }

            return result.ToArray();
        }
    }
}
