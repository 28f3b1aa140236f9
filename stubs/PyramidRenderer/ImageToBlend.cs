// Stand-in for PyramidRenderer's ImageToBlend: a grey tile with the parameters it is blended with.
using System.Drawing;

namespace PyramidRenderer
{
    public class ImageToBlend
    {
        public ImageToBlend(Bitmap image, int pixelDepth, ChannelParameters parameters)
        {
            Image = image;
            PixelDepth = pixelDepth;
            Parameters = parameters;
        }

        public Bitmap Image { get; }
        public int PixelDepth { get; }
        public ChannelParameters Parameters { get; }
    }
}
