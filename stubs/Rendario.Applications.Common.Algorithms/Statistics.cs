// Stands in for the maker's algorithms library: range, histogram and probability density of the
// pixels where the mask is on (non-zero); a missing mask takes every pixel.
using System;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Algorithms
{
    public class Statistics : IStatistics
    {
        public void GetImageRangeMasked(RawImage image, out double min, out double max, RawImage mask)
        {
            var pixels = PixelReader.Read(image);
            var maskPixels = mask == null ? null : PixelReader.Read(mask);
            min = double.MaxValue;
            max = double.MinValue;
            for (int y = 0; y < pixels.GetLength(0); y++)
                for (int x = 0; x < pixels.GetLength(1); x++)
                {
                    if (maskPixels != null && maskPixels[y, x] == 0) continue;
                    min = Math.Min(min, pixels[y, x]);
                    max = Math.Max(max, pixels[y, x]);
                }
            if (min > max)
            {
                min = max = 0;
            }
        }

        public double[] MaskHistogram(RawImage image, RawImage mask, double max, double min, int bins)
        {
            var histogram = new double[bins];
            var pixels = PixelReader.Read(image);
            var maskPixels = mask == null ? null : PixelReader.Read(mask);
            double width = max > min ? (max - min) / bins : 1;
            for (int y = 0; y < pixels.GetLength(0); y++)
                for (int x = 0; x < pixels.GetLength(1); x++)
                {
                    if (maskPixels != null && maskPixels[y, x] == 0) continue;
                    int bin = (int)((pixels[y, x] - min) / width);
                    histogram[Math.Max(0, Math.Min(bins - 1, bin))]++;
                }
            return histogram;
        }

        public double[] GetMaskedClippedPdf(RawImage image, RawImage mask, double max, double min, int bins)
        {
            var histogram = MaskHistogram(image, mask, max, min, bins);
            double total = 0;
            foreach (var count in histogram) total += count;
            if (total > 0)
            {
                for (int i = 0; i < bins; i++) histogram[i] /= total;
            }
            return histogram;
        }
    }
}
