// Added: the image measurements that the intensity ratio activities make, written from their callers.
using Rendario.SharedObjects;

namespace Applications.Tomography.Utilities
{
    public interface IImageProcessingUtil
    {
        double Mean(MicroscopeImage image);
    }
}
