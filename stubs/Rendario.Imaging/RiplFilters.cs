// Stand-in for the filters of the outside imaging library's RIPL: a Gaussian blur.
using System;

namespace Rendario.Imaging
{
    public class RiplFilters
    {
        /// <summary>
        /// Blurs the image with a Gaussian of the given standard deviation in pixels into target,
        /// which may be the image itself; the border pixels repeat outwards.
        /// </summary>
        public RawImage Gauss(RawImage image, double sigma)
        {
            var result = new RawImage(image.Size, image.Descriptor.Encoding, image.Descriptor.Bits, RawImage.Access.ReadWrite);
            Gauss(image, sigma, result);
            return result;
        }

        public void Gauss(RawImage image, double sigma, RawImage target)
        {
            int radius = Math.Max(1, (int)Math.Ceiling(3 * sigma));
            var kernel = new double[2 * radius + 1];
            double sum = 0;
            for (int i = -radius; i <= radius; i++)
            {
                kernel[i + radius] = Math.Exp(-i * i / (2 * sigma * sigma));
                sum += kernel[i + radius];
            }

            int width = image.Size.Width, height = image.Size.Height;
            var rows = new double[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    double value = 0;
                    for (int i = -radius; i <= radius; i++)
                    {
                        value += kernel[i + radius] * image[Math.Min(width - 1, Math.Max(0, x + i)), y];
                    }

                    rows[y * width + x] = value / sum;
                }
            }

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    double value = 0;
                    for (int i = -radius; i <= radius; i++)
                    {
                        value += kernel[i + radius] * rows[Math.Min(height - 1, Math.Max(0, y + i)) * width + x];
                    }

                    target[x, y] = value / sum;
                }
            }
        }
    }
}
