// Stand-in for the morphology operations of the outside imaging library's RIPL: grey-level erosion.
using System;

namespace Rendario.Imaging
{
    public class RiplMorphology
    {
        /// <summary>
        /// Each pixel becomes the minimum of its 3x3 neighbourhood; at the border only the neighbours inside count.
        /// </summary>
        public RawImage Erode3x3(RawImage image)
        {
            var result = new RawImage(image.Size, image.Descriptor.Encoding, image.Descriptor.Bits, RawImage.Access.ReadWrite);
            for (int y = 0; y < image.Size.Height; y++)
            {
                for (int x = 0; x < image.Size.Width; x++)
                {
                    double minimum = double.MaxValue;
                    for (int j = Math.Max(y - 1, 0); j <= Math.Min(y + 1, image.Size.Height - 1); j++)
                    {
                        for (int i = Math.Max(x - 1, 0); i <= Math.Min(x + 1, image.Size.Width - 1); i++)
                        {
                            minimum = Math.Min(minimum, image[i, j]);
                        }
                    }

                    result[x, y] = minimum;
                }
            }

            return result;
        }

        /// <summary>
        /// Numbers the regions of non-zero pixels 1, 2, … in a 32-bit image; the background stays 0.
        /// </summary>
        public RawImage LabelRegions(RawImage image, RIPL.Connectedness connectedness)
        {
            var labels = new RawImage(image.Size, RawImage.Encoding.UnsignedInt, 32, RawImage.Access.ReadWrite);
            int width = image.Size.Width, height = image.Size.Height, next = 0;
            var stack = new System.Collections.Generic.Stack<(int X, int Y)>();
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (image[x, y] == 0 || labels[x, y] != 0)
                    {
                        continue;
                    }

                    labels[x, y] = ++next;
                    stack.Push((x, y));
                    while (stack.Count > 0)
                    {
                        var (px, py) = stack.Pop();
                        for (int j = -1; j <= 1; j++)
                        {
                            for (int i = -1; i <= 1; i++)
                            {
                                int nx = px + i, ny = py + j;
                                bool neighbour = connectedness == RIPL.Connectedness.EightConnected ? (i != 0 || j != 0) : Math.Abs(i) + Math.Abs(j) == 1;
                                if (neighbour && nx >= 0 && ny >= 0 && nx < width && ny < height && image[nx, ny] != 0 && labels[nx, ny] == 0)
                                {
                                    labels[nx, ny] = next;
                                    stack.Push((nx, ny));
                                }
                            }
                        }
                    }
                }
            }

            return labels;
        }
    }
}
