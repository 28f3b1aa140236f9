// Stand-in for IContrastBrightness of the outside Rendario image processing library: contrast and brightness operations on raw images.
using Rendario.Imaging;

namespace Rendario.ImageProcessing.Interface.Raw
{
    public interface IContrastBrightness
    {
        RawImage StretchHistogram(RawImage image, double bottomTailFraction, double topTailFraction, double bottomGrayLevel, double topGrayLevel);
    }
}
