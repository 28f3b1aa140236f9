using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// The image that an image data model's display shows, with how its levels follow a new image.
    /// </summary>
    public interface IDisplayedImage
    {
        MicroscopeImage MicroscopeImage { get; }

        AutoLevelsOption AutoLevelsOption { get; set; }
    }
}
