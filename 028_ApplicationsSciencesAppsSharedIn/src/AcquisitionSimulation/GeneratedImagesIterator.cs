/*
 * Implements the image list iterator without any real list: Current, Previous and Next all return
 * the GeneratedImage constant, Count and CurrentIndex stay zero, and Reset has nothing to reset.
 */
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation;

public class GeneratedImagesIterator : IImageListIterator
{
    public const string GeneratedImage = "GeneratedImage";

    #region Implementation of IImageListIterator

    public int Count { get; } = 0;
    public int CurrentIndex { get; } = 0;
    public string Current { get; } = GeneratedImage;

    public string Previous()
    {
        return GeneratedImage;
    }

    public string Next()
    {
        return GeneratedImage;
    }

    public void Reset()
    {
    }

    #endregion
}
