using System.IO;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// The file operations that session files are read and written through.
    /// </summary>
    public interface IFileSystemProvider
    {
        bool FileExists(string path);

        bool DirectoryExists(string path);

        void CreateDirectory(string path);

        Stream OpenRead(string path);

        Stream Create(string path);
    }
}
