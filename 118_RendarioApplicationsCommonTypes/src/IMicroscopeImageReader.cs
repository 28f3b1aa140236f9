using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Reads the images of one microscope image file, each with its microscope data and custom data.
    /// </summary>
    public interface IMicroscopeImageReader
    {
        int NumberOfImagesInFile();

        MicroscopeImage LoadImage(int index);
    }
}
