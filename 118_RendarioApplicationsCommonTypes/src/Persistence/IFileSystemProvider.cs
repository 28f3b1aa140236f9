using System.IO;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// The file system as the application layers see it: the file operations that session files are
    /// read and written through, and which files a folder holds.
    /// </summary>
    public interface IFileSystemProvider
    {
        bool FileExists(string path);

        bool DirectoryExists(string path);

        void CreateDirectory(string path);

        Stream OpenRead(string path);

        Stream Create(string path);

        string[] GetFiles(string path, string searchPattern, SearchOption searchOption);

        Stream CreateFileStream(string path, FileMode mode);

        Stream CreateFileStream(string path, FileMode mode, FileAccess access, FileShare share);
    }
}
