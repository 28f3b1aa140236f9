// Stand-in for PyramidRenderer's channel blender: on the CPU, each visible channel adds its colour
// scaled by the pixel's grey level (or replaces what is below, when not additive); grey 0 leaves a
// pixel alone where ZeroIsTransparent is set.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace PyramidRenderer.Various
{
    public class MultiChannelCorrelator : IMultiChannelCorrelatorEx
    {
        public void Run(IReadOnlyList<ImageToBlend> images, Bitmap output)
        {
            for (var y = 0; y < output.Height; y++)
            {
                for (var x = 0; x < output.Width; x++)
                {
                    float r = 0, g = 0, b = 0, a = 0;
                    foreach (var image in images)
                    {
                        var p = image.Parameters;
                        if (!p.IsVisible || x >= image.Image.Width || y >= image.Image.Height)
                            continue;

                        var level = image.Image.GetPixel(x, y).R / 255f;
                        if (level == 0 && p.ZeroIsTransparent)
                            continue;

                        if (!p.IsAdditive)
                            r = g = b = 0;
                        r += p.Color.R * level;
                        g += p.Color.G * level;
                        b += p.Color.B * level;
                        a = Math.Max(a, p.Color.A);
                    }

                    output.SetPixel(x, y, Color.FromArgb(ToByte(a), ToByte(r), ToByte(g), ToByte(b)));
                }
            }
        }

        private static int ToByte(float value) => (int)Math.Round(Math.Max(0, Math.Min(1, value)) * 255);
    }
}
