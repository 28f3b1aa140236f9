using System.IO;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// The file system as the application layers see it: which files and folders exist, and which
    /// files a folder holds.
    /// </summary>
    public interface IFileSystemProvider
    {
        bool FileExists(string path);

        bool DirectoryExists(string path);

        string[] GetFiles(string path, string searchPattern, SearchOption searchOption);
    }
}
