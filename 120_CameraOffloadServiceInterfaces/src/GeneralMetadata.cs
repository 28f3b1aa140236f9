/*
 * Metadata keys, each with a display Description and an Id string that GetId reads.
 */
using System.ComponentModel;
using CameraOffloadService.Interfaces.Attributes;

namespace CameraOffloadService.Interfaces
{
    public enum GeneralMetadata
    {
        Unknown = 0,
        [Description("Image type"), Id("cos.imagetype")]
        ImageType = 1
    }
}
