using System;
using System.IO;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// Checks directories on the file system: existence, and write access by writing and deleting a
    /// file there. No drive is mapped here, so mapped paths stay as they are.
    /// </summary>
    public class DirectoryAccessChecker : IDirectoryAccessChecker
    {
        public bool DirectoryHasPermission(string directoryPath, bool create = false)
        {
            try
            {
                if (create)
                {
                    Directory.CreateDirectory(directoryPath);
                }

                var probe = Path.Combine(directoryPath, Path.GetRandomFileName());
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                return false;
            }
        }

        public bool DirectoryExists(string directoryPath) => DirectoryExists(directoryPath, false);

        public bool DirectoryExists(string directoryPath, bool ignoreAccessRights)
        {
            return Directory.Exists(directoryPath) && (ignoreAccessRights || DirectoryHasPermission(directoryPath));
        }

        /// <summary>
        /// No credentials are kept here; a local path needs none.
        /// </summary>
        public bool CredentialsAreSet(string directoryPath) => !PathIsUnc(directoryPath);

        public bool PathIsUnc(string path) => !string.IsNullOrEmpty(path) && path.StartsWith(@"\\", StringComparison.Ordinal);

        public string ConvertMappedDrivePathToUncPath(string mappedDrivePath) => mappedDrivePath;

        public bool IsPathOnCDrive(string path) => !string.IsNullOrEmpty(path) && path.StartsWith("C:", StringComparison.OrdinalIgnoreCase);
    }
}
