using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Writes microscope images, with their microscope data and custom data, to a file.
    /// </summary>
    public interface IMicroscopeImageWriter
    {
        /// <summary>
        /// Writes the image to the file; with append, as a further image after those the file holds, else in a new file.
        /// </summary>
        void Save(string fileName, MicroscopeImage image, bool append);
    }
}
