// Added: the thumbnails of a tilt series are written to the Thumbnails folder beside its images.
using System.IO;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class ThumbnailPathHelper : IThumbnailPathHelper
    {
        public const string ThumbnailFolderName = "Thumbnails";

        public string GetThumbnailDirectory(string fileDirectory) => Path.Combine(fileDirectory, ThumbnailFolderName);
    }
}
