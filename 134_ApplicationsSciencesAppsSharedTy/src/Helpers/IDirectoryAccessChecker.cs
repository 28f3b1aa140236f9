namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// Checks on directories, paths and access rights.
    /// </summary>
    public interface IDirectoryAccessChecker
    {
        /// <summary>
        /// Set create to true to allow creating the directory during the check.
        /// </summary>
        bool DirectoryHasPermission(string directoryPath, bool create = false);

        bool DirectoryExists(string directoryPath);
        /// <summary>
        /// Set ignoreAccessRights to true to test only whether the directory exists.
        /// </summary>
        bool DirectoryExists(string directoryPath, bool ignoreAccessRights);

        /// <summary>
        /// Check whether there are VirtualTEM 
        /// </summary>
        /// <param name="directoryPath">directory path</param>
        /// <returns>credentials are set or path is local</returns>
        bool CredentialsAreSet(string directoryPath);

        bool PathIsUnc(string path);

        /// <summary>
        /// Turns a mapped drive path into its UNC form.
        /// </summary>
        string ConvertMappedDrivePathToUncPath(string mappedDrivePath);

        bool IsPathOnCDrive(string path);
    }
}
