/*
 * Declares a log file whose folder, base name, size limit and file-count limit are given together
 * through SetFileDetails. Log writes messages to it.
 */
namespace Core.Shared.Utilities.Interfaces.Logging
{
    public interface ILogFile
    {
        string FilePath { get; }

        string FileNameWithoutExtension { get; }

        string FullFileName { get; }

        long MaximumFileSize { get; }

        ushort MaximumNumberOfFiles { get; }

        void SetFileDetails(string filePath, string fileNameWithoutExtension, long maximumFileSize, ushort maximumNumberOfFiles);

        void Log(string message);
    }
}
