// Stand-in for PyramidRenderer.Various.Utilities: colour conversion for channel parameters.
using System.Drawing;

namespace PyramidRenderer.Various
{
    public static class Utilities
    {
        public static RgbaFloat ConvertColor(Color colour) => new RgbaFloat(colour.R / 255f, colour.G / 255f, colour.B / 255f, colour.A / 255f);
    }
}
