namespace Raldano.ServiceDiscovery.Abstractions
{
    /// <summary>
    /// A tiny wrapper interface around native .NET filesystem classes
    /// </summary>
    internal interface IFilesystemProvider
    {
        /// <summary>
        /// File exists
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>True if file exists, false otherwise</returns>
        bool FileExists(string path);

        /// <summary>
        /// Lists all of the files in a directory
        /// </summary>
        string[] ListDirectoryFiles(string path);

        /// <summary>
        /// Deletes a file
        /// </summary>
        /// <param name="path">File path</param>
        void Delete(string path);

        /// <summary>
        /// Write all lines into a file, overwriting the current file content
        /// </summary>
        /// <param name="path">File path</param>
        /// <param name="lines">A collection of lines</param>
        void WriteAllLines(string path, string[] lines);
    }
}
