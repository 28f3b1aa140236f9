/*
 * Gathers file and directory operations behind one interface, so callers reach the file system
 * through it rather than directly. It covers path parsing and combining, existence checks,
 * creating, copying, moving and deleting, file and folder enumeration, and drive queries.
 */
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;

using System;
using System.Collections.Generic;
using System.IO;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    public interface IDirectoryHelper
    {
        /// <summary>
        /// Receives a status update service and a log to report through, along with the session
        /// names and directories involved in the copy.
        /// </summary>
        void CopyMetaDataToStorageDirectory(IStatusUpdateService statusUpdateService, ILogMessage log, string loadedSessionFileName, string path, string currentSessionName, string applicationDmFileName, string metadata, string applicationDefaultSessionDirectory);
        string GetFolder(string path, string name);
        void DirectoryMove(string sourceName, string destinationName);
        void DeleteDirectory(string path, bool recursive);
        bool IsValidFilePath(string name, string path);
        void CreateFolder(string folderFullPath);
        IEnumerable<string> EnumerableCollectionOfFilesDirectories(string path);
        bool CreateDirectoryValid(string directoryPath);
        string FileNameInPath(string path);
        string GetFullPath(string path);
        string GetFileNameWithoutExtension(string path);
        string GetExtension(string path);
        bool FileExists(string path);
        bool DirectoryExists(string directoryPath);
        /// <summary>
        /// This overload lets the caller choose whether access rights are ignored when checking
        /// existence.
        /// </summary>
        bool DirectoryExists(string directoryPath, bool ignoreAccessRights);
        bool IsSameFile(string path1, string path2);
        void CreateDirectory(string path);
        void DeleteDirectoryAndContents(string path);
        void DeleteFileIfExists(string path);
        /// <summary>
        /// The log argument defaults to null, so callers may leave it out; the same holds for
        /// DirectoryCopySafe.
        /// </summary>
        void DirectoryCopy(string sourceDirectoryName, string destinationDirectoryName, ILogMessage log = null);
        void DirectoryCopySafe(string sourceDirectoryName, string destinationDirectoryName, ILogMessage log = null);
        string CombinePath(string path1, string path2);
        /// <summary>
        /// The params overload combines a base path with any number of child segments in one call.
        /// </summary>
        string CombinePath(string basePath, params string[] childPaths);
        string DirectoryNameInPath(string path);
        string ExtractDirectoryNameFromPath(string path);
        string GetBaseFolder(Environment.SpecialFolder folder, string path);
        void CopyFile(string sourcePath, string targetPath, bool overwrite);
        /// <summary>
        /// Returns the free space as an unsigned 64-bit count.
        /// </summary>
        ulong GetFreeSpaceInDirectory(string path);
        int NumberOfFiles(string path, string fileTypeExtension);
        /// <summary>
        /// The extension filter defaults to null; the overload below adds a SearchOption, which
        /// chooses between the top folder only and all subfolders.
        /// </summary>
        IEnumerable<string> FileNames(string folderPath, string fileTypeExtension = null);
        IEnumerable<string> FileNames(string folderPath, string fileTypeExtension, SearchOption searchOption);

        /// <summary>
        /// The search pattern defaults to null, so callers may list directories without one.
        /// </summary>
        IEnumerable<string> GetDirectories(string path, string searchPattern = null);
        DateTime GetCreationTime(string path);

        DriveType GetDriveType(string path);
        string GetNormalizedPath(string path);
    }
}
