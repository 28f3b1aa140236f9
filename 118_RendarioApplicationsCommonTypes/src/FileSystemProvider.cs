using System.IO;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// The machine's file system.
    /// </summary>
    public class FileSystemProvider : IFileSystemProvider
    {
        public bool FileExists(string path) => File.Exists(path);

        public bool DirectoryExists(string path) => Directory.Exists(path);

        public string[] GetFiles(string path, string searchPattern, SearchOption searchOption)
            => Directory.GetFiles(path, searchPattern, searchOption);
    }
}
