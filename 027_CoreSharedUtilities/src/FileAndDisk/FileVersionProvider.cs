using System.Diagnostics;
using System.IO;
using Core.Shared.Utilities.Interfaces.FileAndDisk;

namespace Core.Shared.Utilities.FileAndDisk
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Provides file version.
    /// </summary>
    public sealed class FileVersionProvider : IFileVersionProvider
    {
        /// <summary>
        /// Gets the file version of a specified file.
        /// </summary>
        /// <param name="fileName">Name of the file to provide version from.</param>
        /// <returns>
        /// The file version.
        /// </returns>
        [SuppressMessage(
            "ReSharper",
            "AssignNullToNotNullAttribute",
            Justification = "Null checking is done in the constructor.")]
        public string GetFileVersion(string fileName)
        {
            // A missing file or a file without version info gives an empty string instead of null.
            if (!File.Exists(fileName))
            {
                return string.Empty;
            }

            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(fileName);
            return fileVersionInfo.FileVersion ?? string.Empty;
        }
    }
}
