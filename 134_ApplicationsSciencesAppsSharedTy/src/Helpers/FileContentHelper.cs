/*
 * Reads a whole file as text and writes text into a file, opening the streams through the injected
 * provider. Each using block disposes its reader or writer, which also closes the provider's
 * stream.
 */
using System.IO;
using Rendario.Applications.Common.Types;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// Reads and writes the text of a file through the file system provider.
    /// </summary>
    public class FileContentHelper : IFileContentHelper
    {
        private readonly IFileSystemProvider _fileSystemProvider;

        public FileContentHelper(IFileSystemProvider fileSystemProvider)
        {
            _fileSystemProvider = fileSystemProvider;
        }

        public string ReadAllText(string filePath)
        {
            using (var reader = new StreamReader(_fileSystemProvider.OpenRead(filePath)))
            {
                return reader.ReadToEnd();
            }
        }

        public void WriteTextToFile(string filePath, string text)
        {
            using (var writer = new StreamWriter(_fileSystemProvider.Create(filePath)))
            {
                // The text is flushed to the stream when the writer is disposed at the end of this
                // block.
                writer.Write(text);
            }
        }
    }
}
