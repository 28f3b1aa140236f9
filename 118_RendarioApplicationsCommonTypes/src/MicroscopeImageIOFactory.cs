/*
 * Builds microscope image readers and writers behind the factory interface; each call constructs a
 * new instance, with the reader bound to the given file name.
 */
namespace Rendario.Applications.Common.Types
{
    public class MicroscopeImageIOFactory : IMicroscopeImageIOFactory
    {
        public IMicroscopeImageReader CreateMicroscopeImageReader(string fileName)
        {
            return new MicroscopeImageReader(fileName);
        }

        public IMicroscopeImageWriter CreateMicroscopeImageWriter()
        {
            return new MicroscopeImageWriter(null, null);
        }
    }
}
