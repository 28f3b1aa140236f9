using System.IO;

namespace Raldano.ServiceDiscovery.Abstractions
{
    /// <summary>
    /// A thin provider that wraps native filesystem class in .NET
    /// </summary>
    internal class FileSystemProvider : IFilesystemProvider
    {
        /// <summary>
        /// Checks whether a file exists
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>True if the file exists, false otherwise</returns>
        public bool FileExists(string path)
        {
            // File.Exists never throws: a null, malformed or inaccessible path simply yields
            // false, so false does not prove the file is absent.
            return File.Exists(path);
        }

        /// <summary>
        /// Returns all files in a directory
        /// </summary>
        /// <param name="path">Directory path</param>
        /// <returns>Collection of files in the directory</returns>
        public string[] ListDirectoryFiles(string path)
        {
            // Only the top level is listed, as full paths, in no guaranteed order. A missing
            // directory throws rather than returning an empty array.
            return Directory.GetFiles(path);
        }

        /// <summary>
        /// Deletes a file
        /// </summary>
        /// <param name="path">File path</param>
        public void Delete(string path)
        {
            // No exception if the file is already gone, but a missing parent directory or a locked
            // file still throws.
            File.Delete(path);
        }

        /// <summary>
        /// Writes an array of lines to a file
        /// </summary>
        /// <param name="path">Destination file path</param>
        /// <param name="lines">Array of lines</param>
        public void WriteAllLines(string path, string[] lines)
        {
            // Creates the file or truncates an existing one, writing UTF-8 with a line terminator
            // after every line, the last one included.
            File.WriteAllLines(path, lines);
        }
    }
}
