// Stand-in for PyramidRenderer's range filter shader: on the CPU, pixels whose reference grey level
// lies in a range are painted in that range's colour; the others are copied from the input.
using System;
using System.Drawing;

namespace PyramidRenderer.Shaders
{
    public class RangeFilterShader
    {
        public void Run(Bitmap input, Bitmap reference, Tuple<int, int> range1, Tuple<int, int> range2,
            System.Windows.Media.Color colour1, System.Windows.Media.Color colour2, Bitmap output)
        {
            for (var y = 0; y < output.Height; y++)
            {
                for (var x = 0; x < output.Width; x++)
                {
                    var level = reference?.GetPixel(x, y).R ?? -1;
                    Color pixel;
                    if (colour1.A > 0 && InRange(level, range1))
                        pixel = Color.FromArgb(colour1.A, colour1.R, colour1.G, colour1.B);
                    else if (colour2.A > 0 && InRange(level, range2))
                        pixel = Color.FromArgb(colour2.A, colour2.R, colour2.G, colour2.B);
                    else
                        pixel = input.GetPixel(x, y);
                    output.SetPixel(x, y, pixel);
                }
            }
        }

        private static bool InRange(int level, Tuple<int, int> range) => range != null && level >= range.Item1 && level < range.Item2;
    }
}
