/*
 * Wraps the System.IO file and folder operations behind IDirectoryHelper. FileExists and the
 * one-argument DirectoryExists, and through it the source check of CopyMetaDataToStorageDirectory,
 * ask the injected provider; the other operations call Directory, File, Path or DriveInfo
 * directly. Exceptions from the file system reach the caller except where a method catches them.
 */
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// The file system operations of <see cref="IDirectoryHelper"/> on the local disk.
    /// </summary>
    public class DirectoryHelper : IDirectoryHelper
    {
        private readonly IFileSystemProvider _fileSystemProvider;

        public DirectoryHelper() : this(new FileSystemProvider())
        {
        }

        /// <summary>
        /// Files and folders are looked up through the provider that the callers read and write through.
        /// </summary>
        public DirectoryHelper(IFileSystemProvider fileSystemProvider)
        {
            _fileSystemProvider = fileSystemProvider;
        }

        public void CopyMetaDataToStorageDirectory(IStatusUpdateService statusUpdateService, ILogMessage log, string loadedSessionFileName, string path, string currentSessionName, string applicationDmFileName, string metadata, string applicationDefaultSessionDirectory)
        {
            // The session's metadata folder is copied beside the session file in the storage directory.
            var source = CombinePath(applicationDefaultSessionDirectory, metadata);
            // E.g. default session directory D, metadata folder M, storage path P and session S
            // copy D/M into P/S/M.
            var target = CombinePath(path, currentSessionName, metadata);
            if (!DirectoryExists(source))
            {
                // A missing source folder means nothing is copied and no status is shown.
                return;
            }
            statusUpdateService?.ReportStatus("Copying metadata of " + (loadedSessionFileName ?? applicationDmFileName) + "...");
            DirectoryCopy(source, target, log);
            // If the copy throws, this line is not reached and the exception goes to the caller.
            statusUpdateService?.ClearStatus();
        }

        public string GetFolder(string path, string name) => CombinePath(path, name);

        public void DirectoryMove(string sourceName, string destinationName) => Directory.Move(sourceName, destinationName);

        public void DeleteDirectory(string path, bool recursive) => Directory.Delete(path, recursive);

        public bool IsValidFilePath(string name, string path)
        {
            // Checks characters only, not existence: 'a/b' fails as a name because '/' is an
            // invalid file-name character, and both values must be non-blank.
            return !string.IsNullOrWhiteSpace(name)
                   && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                   && !string.IsNullOrWhiteSpace(path)
                   && path.IndexOfAny(Path.GetInvalidPathChars()) < 0;
        }

        public void CreateFolder(string folderFullPath) => CreateDirectory(folderFullPath);

        public IEnumerable<string> EnumerableCollectionOfFilesDirectories(string path) => Directory.EnumerateFileSystemEntries(path);

        public bool CreateDirectoryValid(string directoryPath)
        {
            try
            {
                // Returns true for an existing folder too, since CreateDirectory then does
                // nothing; missing parent folders are created as well.
                Directory.CreateDirectory(directoryPath);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                // Only these exception types turn into false (a null path is an
                // ArgumentException); any other exception propagates.
                return false;
            }
        }

        public string FileNameInPath(string path) => Path.GetFileName(path);

        public string GetFullPath(string path) => Path.GetFullPath(path);

        public string GetFileNameWithoutExtension(string path) => Path.GetFileNameWithoutExtension(path);

        public string GetExtension(string path) => Path.GetExtension(path);

        public bool FileExists(string path) => _fileSystemProvider.FileExists(path);

        public bool DirectoryExists(string directoryPath) => _fileSystemProvider.DirectoryExists(directoryPath);

        /// <summary>
        /// Unlike the one-argument overload, this overload reads the disk directly rather than
        /// through the provider.
        /// </summary>
        public bool DirectoryExists(string directoryPath, bool ignoreAccessRights)
        {
            // Without an access check, or when the folder is absent, existence alone decides.
            if (ignoreAccessRights || !Directory.Exists(directoryPath))
            {
                return Directory.Exists(directoryPath);
            }
            try
            {
                // Any() makes the listing actually start, so a folder the user may not read throws
                // here; other exceptions such as IOException propagate.
                Directory.EnumerateFileSystemEntries(directoryPath).Any();
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Compares normalized path strings without touching the disk, so c:\data\ and C:\DATA
        /// count as the same, even on a case-sensitive file system.
        /// </summary>
        public bool IsSameFile(string path1, string path2) => GetNormalizedPath(path1) == GetNormalizedPath(path2);

        public void CreateDirectory(string path) => Directory.CreateDirectory(path);

        public void DeleteDirectoryAndContents(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        public void DeleteFileIfExists(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Recursive copy that merges into the destination: it creates the folder if needed,
        /// overwrites files of the same name, and keeps files there that the source lacks.
        /// </summary>
        public void DirectoryCopy(string sourceDirectoryName, string destinationDirectoryName, ILogMessage log = null)
        {
            Directory.CreateDirectory(destinationDirectoryName);
            foreach (var file in Directory.GetFiles(sourceDirectoryName))
            {
                File.Copy(file, Path.Combine(destinationDirectoryName, Path.GetFileName(file)), true);
            }
            foreach (var directory in Directory.GetDirectories(sourceDirectoryName))
            {
                DirectoryCopy(directory, Path.Combine(destinationDirectoryName, Path.GetFileName(directory)), log);
            }
        }

        public void DirectoryCopySafe(string sourceDirectoryName, string destinationDirectoryName, ILogMessage log = null)
        {
            DirectoryCopy(sourceDirectoryName, destinationDirectoryName, log);
        }

        public string CombinePath(string path1, string path2) => Path.Combine(path1, path2);

        /// <summary>
        /// E.g. (a, b, c) gives a/b/c with the platform separator; as with Path.Combine, a rooted
        /// child drops the parts before it.
        /// </summary>
        public string CombinePath(string basePath, params string[] childPaths) => Path.Combine(new[] { basePath }.Concat(childPaths).ToArray());

        public string DirectoryNameInPath(string path) => Path.GetDirectoryName(path);

        /// <summary>
        /// Trailing separators are trimmed first so the last folder name is returned, e.g. x/Runs/
        /// gives Runs.
        /// </summary>
        public string ExtractDirectoryNameFromPath(string path) => new DirectoryInfo(path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)).Name;

        public string GetBaseFolder(Environment.SpecialFolder folder, string path) => Path.Combine(Environment.GetFolderPath(folder), path);

        public void CopyFile(string sourcePath, string targetPath, bool overwrite) => File.Copy(sourcePath, targetPath, overwrite);

        /// <summary>
        /// The path is made absolute before its root is taken, so a relative path is measured on
        /// the drive of the current directory.
        /// </summary>
        public ulong GetFreeSpaceInDirectory(string path) => (ulong)new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).AvailableFreeSpace;

        public int NumberOfFiles(string path, string fileTypeExtension) => FileNames(path, fileTypeExtension).Count();

        public IEnumerable<string> FileNames(string folderPath, string fileTypeExtension = null) => FileNames(folderPath, fileTypeExtension, SearchOption.TopDirectoryOnly);

        public IEnumerable<string> FileNames(string folderPath, string fileTypeExtension, SearchOption searchOption)
        {
            // The pattern is '*' plus the extension: '.tif' gives '*.tif', null gives '*' for all
            // files, and 'tif' without its dot also matches names merely ending in tif.
            return Directory.GetFiles(folderPath, "*" + (fileTypeExtension ?? string.Empty), searchOption);
        }

        public IEnumerable<string> GetDirectories(string path, string searchPattern = null) => Directory.GetDirectories(path, searchPattern ?? "*");

        public DateTime GetCreationTime(string path) => File.GetCreationTime(path);

        public DriveType GetDriveType(string path) => new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).DriveType;

        public string GetNormalizedPath(string path)
        {
            // E.g. c:\data\run\ becomes C:\DATA\RUN; a relative path is resolved against the
            // current directory first.
            return Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).ToUpperInvariant();
        }
    }
}
