using System.Linq;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// Plain reads and writes of whole text files.
    /// </summary>
    public interface IFileContentHelper
    {
        /// <summary>
        /// Read all text from a text file.
        /// </summary>
        /// <param name="filePath">a file</param>
        /// <returns>content of the file as string</returns>
        string ReadAllText(string filePath);

        /// <summary>
        /// Write the text to text file (create file first, if not exists).
        /// </summary>
        /// <param name="filePath">a file</param>
        /// <param name="text">contend to write to file</param>
        void WriteTextToFile(string filePath, string text);
    }
}
