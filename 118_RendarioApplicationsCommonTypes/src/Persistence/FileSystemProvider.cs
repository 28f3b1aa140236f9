/*
 * Passes each IFileSystemProvider operation straight to the static File, Directory and FileStream
 * calls on the local disk, keeping no state. SerializedReference falls back to this provider when
 * it is given none.
 */
using System.IO;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// The file operations of <see cref="IFileSystemProvider"/> on the local disk.
    /// </summary>
    public class FileSystemProvider : IFileSystemProvider
    {
        public bool FileExists(string path) => File.Exists(path);

        public bool DirectoryExists(string path) => Directory.Exists(path);

        /// <summary>
        /// Directory.CreateDirectory also creates missing parent folders and does nothing when the
        /// folder already exists.
        /// </summary>
        public void CreateDirectory(string path) => Directory.CreateDirectory(path);

        public Stream OpenRead(string path) => File.OpenRead(path);

        /// <summary>
        /// File.Create overwrites an existing file, so its previous content is lost.
        /// </summary>
        public Stream Create(string path) => File.Create(path);

        public Stream CreateFileStream(string path, FileMode mode) => new FileStream(path, mode);

        public Stream CreateFileStream(string path, FileMode mode, FileAccess access, FileShare share) => new FileStream(path, mode, access, share);

        public string[] GetFiles(string path, string searchPattern, SearchOption searchOption)
            => Directory.GetFiles(path, searchPattern, searchOption);
    }
}
