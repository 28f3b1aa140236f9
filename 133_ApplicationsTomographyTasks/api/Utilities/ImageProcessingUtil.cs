// Added: the image measurements that the intensity ratio activities make: the mean grey value of an image.
using Rendario.SharedObjects;

namespace Applications.Tomography.Utilities
{
    public class ImageProcessingUtil : IImageProcessingUtil
    {
        public double Mean(MicroscopeImage image)
        {
            var raw = image.RawImage;
            var sum = 0.0;
            using (var read = raw.GetReadAccess<double>())
            {
                for (var y = 0; y < raw.Size.Height; y++)
                {
                    for (var x = 0; x < raw.Size.Width; x++)
                    {
                        sum += read[y, x];
                    }
                }
            }

            return sum / ((double)raw.Size.Width * raw.Size.Height);
        }
    }
}
