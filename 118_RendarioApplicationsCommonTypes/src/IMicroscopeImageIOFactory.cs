namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Creates the readers and writers of microscope image files.
    /// </summary>
    public interface IMicroscopeImageIOFactory
    {
        IMicroscopeImageReader CreateMicroscopeImageReader(string fileName);

        IMicroscopeImageWriter CreateMicroscopeImageWriter();
    }
}
