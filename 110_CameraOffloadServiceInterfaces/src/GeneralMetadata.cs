/*
 * Metadata keys: Unknown is the default member with no attributes, while ImageType carries Id and
 * Description attributes.
 */
using System.ComponentModel;

using CameraOffloadService.Interfaces.Attributes;

namespace CameraOffloadService.Interfaces
{
    public enum GeneralMetadata
    {
        Unknown,

        [Id("cos.imagetype")]
        [Description("Image type")]
        ImageType
    }
}
