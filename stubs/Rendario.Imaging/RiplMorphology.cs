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
    }
}
