/*
 * Writes existing files into a new zip archive on a caller-supplied stream and reports which files
 * were added.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Core.Shared.Utilities.FileAndDisk
{
    public static class ZipUtils
    {
        public static string[] ZipFiles(Stream stream, IEnumerable<string> fileNames)
        {
            var addedFiles = new List<string>();
            // leaveOpen is true, so the caller's stream survives disposing the archive. Disposing
            // the archive writes the zip's directory into the stream.
            using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                foreach (string file in fileNames)
                {
                    // Missing files are skipped, and files that throw while being added are left
                    // out of the returned list.
                    if (File.Exists(file) == false)
                    {
                        continue;
                    }

                    try
                    {
                        // Drop the drive part, "C:\Filename.txt" becomes "Filename.txt"
                        var relativeFilePath = file.Substring(Path.GetPathRoot(file).Length);

                        // Each entry name is the path without its root, so "C:\Dir\a.txt" is
                        // stored as "Dir\a.txt". A relative path has an empty root and keeps its
                        // name unchanged.
                        using (Stream destinationFileStream = archive.CreateEntry(relativeFilePath).Open())
                        {
                            // FileShare.ReadWrite allows reading files that other processes still
                            // hold open for writing.
                            using (var sourceFileStream =
                                   new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                sourceFileStream.CopyTo(destinationFileStream);
                            }
                        }

                        addedFiles.Add(file);
                    }
                    catch
                    {
                    }
                }
            }

            // The position is rewound after the archive is complete so the caller can read the zip
            // from the start. This requires a seekable stream.
            stream.Position = 0;

            return addedFiles.ToArray();
        }
    }
}
