// Added: where the thumbnails of a tilt series are written, written from its caller.
namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public interface IThumbnailPathHelper
    {
        string GetThumbnailDirectory(string fileDirectory);
    }
}
