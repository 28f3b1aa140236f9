// Stand-in for RecodingService of the outside camera frame library: turns a camera's encoded frame into an image of
// counts. Decoding a camera's frame format is the camera's, which is not rebuilt here; the offline camera's frames hold
// counts already, so the stand-in hands the frame on as it is.
using Rendario.Imaging;

namespace Rendario.Applications.Common.Tasks
{
    public class RecodingService
    {
        public RecodingService(bool useGpu, object recodingSettings)
        {
        }

        public RawImage RecodeImage(RawImage image)
        {
            return image;
        }
    }
}
