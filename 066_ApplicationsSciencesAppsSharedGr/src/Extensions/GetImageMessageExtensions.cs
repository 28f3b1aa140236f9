using Rendario.SharedObjects;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.TypeConversions;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions;

/// <summary>
/// Convert between ServiceShared and Task objects
/// </summary>
public static class GetImageMessageExtensions
{
    /// <summary>
    /// Convert a <see cref="GetImageMessage"/> into a <see cref="MicroscopeImage"/>
    /// </summary>
    /// <param name="getImageMessage">The transfer object</param>
    /// <returns>The microscope image</returns>
    public static MicroscopeImage ToMicroscopeImage(this GetImageMessage getImageMessage)
    {
        // A false Result means the service had no image, so null is returned and the embedded
        // MicroscopeImage is never read.
        if (!getImageMessage.Result) return null;

        // Only reached when Result is true, so the embedded image is expected to be set whenever
        // the flag is.
        return getImageMessage.MicroscopeImage.ToMicroscopeImage();
    }

    /// <summary>
    /// Convert a <see cref="MicroscopeImage"/> into a <see cref="GetImageMessage"/>
    /// </summary>
    /// <param name="microscopeImage">The microscope image</param>
    /// <returns>The adorned image message</returns>
    public static GetImageMessage ToGetImageMessage(this MicroscopeImage microscopeImage)
    {
        // Result and MicroscopeImage are derived from the same null check, so a null image always
        // goes out as Result false with no payload.
        return new GetImageMessage
        {
            Result = microscopeImage != null,
            MicroscopeImage = microscopeImage != null ? microscopeImage.ToMicroscopeImageMessage() : null
        };
    }
}
