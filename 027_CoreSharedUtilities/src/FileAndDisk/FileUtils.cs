using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Interfaces.Logging;
using Core.Shared.Utilities.OS;
using Core.Shared.Utilities.Resources;
using Core.Shared.Utilities.Win32;

namespace Core.Shared.Utilities.FileAndDisk
{
    // ReSharper disable once MemberCanBePrivate.Global

    /// <summary>
    /// Provides methods for working with files.
    /// </summary>
    public static class FileUtils
    {
        // ReSharper disable InconsistentNaming

        /// <summary>
        /// One KB.
        /// </summary>
        private const long OneKB = 1024;

        /// <summary>
        /// One MB.
        /// </summary>
        private const long OneMB = OneKB * OneKB;

        /// <summary>
        /// One GB.
        /// </summary>
        private const long OneGB = OneKB * OneMB;

        // ReSharper restore InconsistentNaming

        /// <summary>
        /// Gets the size of a file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>
        /// The size of the file in bytes.
        /// </returns>
        public static Task<Result<long>> GetFileSizeAsync(string fileName) =>
            Task
                .Run(
                    () =>
                    {
                        // Errors, including a missing file, come back as a failed Result that
                        // holds the full exception text instead of being thrown.
                        try
                        {
                            return Result.Ok(new FileInfo(fileName).Length);
                        }
                        catch (Exception exception)
                        {
                            return Result.Fail<long>(
                                Messages.CanNotDetermineFileSize.FormatInvariant(
                                    fileName,
                                    Environment.NewLine,
                                    exception.ToString()));
                        }
                    });

        /// <summary>
        /// Makes sure directory exists. The method creates it when it does not exist.
        /// </summary>
        /// <param name="directory">Directory to create.</param>
        /// <returns>
        /// <see cref="Result"/> indicating success of operation.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Directory is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Directory is empty string.
        /// </exception>
        public static Result MakeSureDirectoryExists(string directory)
        {
            if (directory == null)
            {
                throw new ArgumentNullException(nameof(directory));
            }

            if (directory == string.Empty)
            {
                throw new ArgumentException("Argument is empty", nameof(directory));
            }

            try
            {
                // CreateDirectory also makes missing parent folders. Any IO or permission error
                // becomes a failed Result.
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                return Result.Ok();
            }
            catch (Exception exception)
            {
                return Result.Fail(exception.Message);
            }
        }

        /// <summary>
        /// Deletes the directory if exists.
        /// </summary>
        /// <param name="directory">Directory to delete.</param>
        /// <returns>
        /// <see cref="Result"/> indicating success of operation.
        /// </returns>
        public static Result DeleteDirectory(string directory)
        {
            try
            {
                if (Directory.Exists(directory))
                {
                    // The non-recursive Delete fails on a folder that isn't empty; that failure
                    // comes back as a failed Result.
                    Directory.Delete(directory);
                }

                return Result.Ok();
            }
            catch (Exception exception)
            {
                return Result.Fail(exception.Message);
            }
        }

        /// <summary>
        /// Deletes file if it exists.
        /// </summary>
        /// <param name="fileName">Name of the file to delete.</param>
        /// <returns>
        /// <see cref="Result"/> indicating success of operation.
        /// </returns>
        public static Result DeleteFile(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                
                return Result.Ok();
            }
            catch (Exception exception)
            {
                return Result.Fail(exception.Message);
            }
        }

        /// <summary>
        /// Renames source file to destination file name.
        /// </summary>
        /// <param name="oldFileName">Source file.</param>
        /// <param name="newFileName">Destination file.</param>
        /// <returns>
        /// <see cref="Result"/> indicating success of operation.
        /// </returns>
        public static Result RenameFile(string oldFileName, string newFileName)
        {
            try
            {
                // File.Move fails when the destination already exists; the exception message
                // becomes the failure.
                File.Move(oldFileName, newFileName);
                return Result.Ok();
            }
            catch (Exception exception)
            {
                return Result.Fail(exception.Message);
            }
        }

        /// <summary>
        /// Replaces the special characters in file name - all invalid file name characters + spaces are replaced with
        /// underscore.
        /// </summary>
        /// <param name="input">String to sanitize.</param>
        /// <returns>
        /// String with replaced characters.
        /// </returns>
        public static string ReplaceSpecialCharacters(string input)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            // ReSharper disable once AssignNullToNotNullAttribute
            var invalidCharacters = Path.GetInvalidFileNameChars().ToList();
            invalidCharacters.Add(' ');

            return invalidCharacters.Aggregate(
                input,
                (current, invalidCharacter) =>
                    current.Replace(invalidCharacter.ToString(CultureInfo.InvariantCulture), "_"));
        }

        /// <summary>
        /// Converts the kilo bytes to number of bytes.
        /// </summary>
        /// <param name="kiloBytes">Number of kilo bytes.</param>
        /// <returns>
        /// Number of bytes.
        /// </returns>
        public static long KilobytesToBytes(long kiloBytes) => OneKB * kiloBytes;

        /// <summary>
        /// Converts the mega bytes to number of bytes.
        /// </summary>
        /// <param name="megabytes">Number of mega bytes.</param>
        /// <returns>
        /// Number of bytes.
        /// </returns>
        public static long MegabytesToBytes(long megabytes) => OneMB * megabytes;

        /// <summary>
        /// Converts the giga bytes to number of bytes.
        /// </summary>
        /// <param name="gigabytes">Number of gga bytes.</param>
        /// <returns>
        /// Number of bytes.
        /// </returns>
        public static long GigabytesToBytes(long gigabytes) => OneGB * gigabytes;

        /// <summary>
        /// Gets the relative file name. This method removes the absolute part from the full file name
        /// and cuts off any left over delimiters.
        /// </summary>
        /// <param name="fullFileName">Name of the full file.</param>
        /// <param name="absolutePart">Absolute part.</param>
        /// <returns>
        /// Relative part of the file name.
        /// </returns>
        public static string GetRelativeFileName(string fullFileName, string absolutePart) =>
            fullFileName.Replace(absolutePart, string.Empty).TrimStart('\\');

        /// <summary>
        /// Converts windows-style path to unix style path.
        /// </summary>
        /// <param name="path">Path to convert.</param>
        /// <returns>
        /// Unix-style path.
        /// </returns>
        public static string ToUnix(this string path) => path.Replace('\\', '/');

        /// <summary>
        /// Gets the extension with out dot of a file name.
        /// </summary>
        /// <param name="path">File name to analyze.</param>
        /// <returns>
        /// Extension.
        /// </returns>
        public static string GetExtensionWithoutDot(this string path) => Path.GetExtension(path)?.TrimStart('.');

        /// <summary>
        /// Opens windows explorer and selects specified file in it.
        /// </summary>
        /// <param name="fileName">Name of the file to select in explorer.</param>
        public static void SelectFileInExplorer(string fileName)
        {
            // Quotes are removed from the name so that it can't end the quoted argument early.
            string arguments = "/e, /select, \"" + fileName?.Replace("\"", string.Empty) + "\"";
            System.Diagnostics.Process.Start(new ProcessStartInfo { FileName = "explorer", Arguments = arguments });
        }

        /// <summary>
        /// Detects if process has read-write access to root storage path asynchronously.
        /// </summary>
        /// <param name="rootStoragePath">Path to root storage.</param>
        /// <param name="logMessage">Log message.</param>
        /// <returns>
        /// <see cref="Task"/> containing the <see cref="Result"/>.
        /// </returns>
        public static Task<Result> HasReadWriteAccessAsync(string rootStoragePath, ILogMessage logMessage = null) =>
            Task.Run(
                () =>
                {
                    try
                    {
                        if (!Directory.Exists(rootStoragePath))
                        {
                            return
                                Result.Fail(
                                    Messages.RootStoragePathNotAvailable.FormatInvariant(
                                        rootStoragePath));
                        }

                        // A random name avoids clashing with existing files or with concurrent
                        // checks in the same folder.
                        string tempFileName = Path.Combine(rootStoragePath, $"{Guid.NewGuid()}.tmp");

                        // Writing, reading back and deleting proves all three rights. If deletion
                        // fails, the temp file stays behind and the check reports failure.
                        File.WriteAllText(tempFileName, "RootStoragePath check");
                        File.ReadAllText(tempFileName);
                        File.Delete(tempFileName);

                        return Result.Ok();
                    }
                    catch (Exception exception)
                    {
                        logMessage?.Error($"{nameof(HasReadWriteAccessAsync)}: {exception}");

                        return
                            Result.Fail(
                                Messages.RootStoragePathNotAccessible.FormatInvariant(
                                    rootStoragePath));
                    }
                });

        /// <summary>
        /// Converts the mapped drive path to unc path.
        /// </summary>
        /// <param name="originalPath">Original path.</param>
        /// <returns>
        /// The conversion result.
        /// </returns>
        /// <remarks>
        /// See KB817663
        /// http://support.microsoft.com/default.aspx?scid=kb;en-us;817663&sd=tech
        /// </remarks>
        public static string ConvertMappedDrivePathToUncPath(string originalPath)
        {
            // Mapped drives come from a Windows API, so other platforms throw before any checks.
            OSUtils.ThrowWhenNotWindows(nameof(ConvertMappedDrivePathToUncPath));

            if (string.IsNullOrWhiteSpace(originalPath))
            {
                return string.Empty;
            }

            // Only paths such as "X:..." with something after the colon are converted; all other
            // paths are returned unchanged.
            if (originalPath.Length > 2 && originalPath[1] == ':')
            {
                char driveLetter = char.ToUpper(originalPath[0]);
                if (IsDriveLetter(driveLetter))
                {
                    Result<string> getUncResult = NativeMethods.GetUNCForMappedDrive(originalPath.Substring(0, 2));
                    if (getUncResult.IsSuccess)
                    {
                        // The part after the root is appended to the UNC share, e.g. "Z:\a\b" with
                        // Z mapped to a share gives that share plus "a\b".
                        string root = Path.GetFullPath(originalPath).Substring(Path.GetPathRoot(originalPath).Length);

                        return Path.Combine(getUncResult.Value, root);
                    }
                }
            }

            return originalPath;
        }

        private static bool IsDriveLetter(char c) => c >= 'A' && c <= 'Z';
    }
}
