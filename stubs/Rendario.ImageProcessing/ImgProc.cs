// Stand-in for ImgProc of the outside Rendario image processing library: the entry point that hands out the raw image processing.
using Rendario.ImageProcessing.Interface.Raw;

namespace Rendario.ImageProcessing
{
    public static class ImgProc
    {
        public static IRawImageProcessing GetIRawImageProcessing()
        {
            return new RawImageProcessing();
        }
    }
}
