// Stand-in for the contrast and brightness operations of the outside Rendario image processing library.
using System;
using Rendario.Imaging;

namespace Rendario.ImageProcessing.Interface.Raw
{
    internal class ContrastBrightness : IContrastBrightness
    {
        /// <summary>
        /// A new image in which the grey level below which the bottom tail fraction of the pixels lies maps to the bottom grey level,
        /// the one above which the top tail fraction lies maps to the top grey level, and the levels between them linearly.
        /// </summary>
        public RawImage StretchHistogram(RawImage image, double bottomTailFraction, double topTailFraction, double bottomGrayLevel, double topGrayLevel)
        {
            int width = image.Size.Width;
            int height = image.Size.Height;
            var values = new double[width * height];
            using (var read = image.GetReadAccess<double>())
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        values[y * width + x] = read[y, x];
                    }
                }
            }

            var sorted = (double[])values.Clone();
            Array.Sort(sorted);
            int last = sorted.Length - 1;
            double low = sorted[Math.Max(0, Math.Min(last, (int)(bottomTailFraction * sorted.Length)))];
            double high = sorted[Math.Max(0, Math.Min(last, last - (int)(topTailFraction * sorted.Length)))];
            double scale = high > low ? (topGrayLevel - bottomGrayLevel) / (high - low) : 0.0;

            var result = new RawImage(image.Size, image.Descriptor.Encoding, image.Descriptor.Bits, RawImage.Access.ReadWrite);
            using (var write = result.GetWriteAccess<double>())
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        double value = bottomGrayLevel + (values[y * width + x] - low) * scale;
                        write[y, x] = Math.Max(Math.Min(bottomGrayLevel, topGrayLevel), Math.Min(Math.Max(bottomGrayLevel, topGrayLevel), value));
                    }
                }
            }

            return result;
        }
    }
}
