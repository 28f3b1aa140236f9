/*
 * Captures a snapshot of one absolute file path: whether the file and its folder exist and how
 * large the file is. The values are read once when the snapshot is created and do not follow later
 * changes on disk.
 */
using System;
using System.IO;

namespace Core.Shared.Utilities.Interfaces.FileAndDisk
{
    public sealed class FileItem
    {
        public string FilePath { get; }

        public bool DirectoryExists { get; }
        public long SizeInBytes { get; }
        public bool FileExists { get; }

        private FileItem(string filePath, bool fileExists, bool directoryExists, long sizeInBytes)
        {
            FilePath = filePath;
            DirectoryExists = directoryExists;
            SizeInBytes = sizeInBytes;
            FileExists = fileExists;
        }

        /// <summary>
        /// Accepts a path to a file that does not exist yet. A null, empty or whitespace path
        /// throws ArgumentNullException. A relative path such as "logs\a.txt" throws
        /// ArgumentException. A missing file reports a size of 0, and a path with no parent folder
        /// reports DirectoryExists as false.
        /// </summary>
        public static FileItem Create(string filePath)
        {
            // file is allowed to not exist

            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            if (!Path.IsPathRooted(filePath))
            {
                throw new ArgumentException("Invalid file path", nameof(filePath));
            }
            
            var fileInfo = new FileInfo(filePath);

            return new FileItem(filePath, fileInfo.Exists, fileInfo.Directory?.Exists == true, fileInfo.Exists ? fileInfo.Length : 0);
        }
    }
}
