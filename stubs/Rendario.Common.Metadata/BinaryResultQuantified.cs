// Stand-in for BinaryResultQuantified of the outside Rendario.Common.Metadata library: how the image data was produced.
using Rendario.Common.Quantities;

namespace Rendario.Common.Metadata
{
    public class BinaryResultQuantified
    {
        public string FilterType { get; set; }

        public int? FilterFrameCount { get; set; }

        public Point<Quantity>? PixelSize { get; set; }

        public double? Gamma { get; set; }

        public string Detector { get; set; }
    }
}
