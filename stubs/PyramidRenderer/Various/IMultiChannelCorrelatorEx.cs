// Stand-in for PyramidRenderer's IMultiChannelCorrelatorEx: blends coloured grey channels into one tile.
using System.Collections.Generic;
using System.Drawing;

namespace PyramidRenderer.Various
{
    public interface IMultiChannelCorrelatorEx
    {
        void Run(IReadOnlyList<ImageToBlend> images, Bitmap output);
    }
}
