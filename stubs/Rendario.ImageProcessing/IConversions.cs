// Stand-in for IConversions of the outside Rendario image processing library: copying, cropping and recoding raw images.
using System.Drawing;
using Rendario.ImageProcessing.Interface.Raw.Enums;
using Rendario.Imaging;

namespace Rendario.ImageProcessing.Interface.Raw
{
    public interface IConversions
    {
        RawImage Recode(RawImage image, Reformat_Layout layout, int bits, RawImageEncoding encoding);

        RawImage Cast(RawImage image, Rectangle area);

        RawImage Copy(RawImage image, Rectangle area);

        /// <summary>
        /// Recursive integration: the image moves towards the frame by one frame count-th of their difference.
        /// </summary>
        RawImage Integrate(RawImage image, RawImage frame, int frameCount);
    }
}
