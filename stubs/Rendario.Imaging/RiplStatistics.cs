// Stand-in for the statistics of the outside imaging library's RIPL: the smallest and largest pixel value.
using System;

namespace Rendario.Imaging
{
    public class RiplStatistics
    {
        public double Minimum(RawImage image)
        {
            return Fold(image, Math.Min, double.MaxValue);
        }

        public double Maximum(RawImage image)
        {
            return Fold(image, Math.Max, double.MinValue);
        }

        public double Mean(RawImage image)
        {
            return Fold(image, (sum, v) => sum + v, 0) / (image.Size.Width * image.Size.Height);
        }

        /// <summary>
        /// The number of pixels of each integer value, from 0 to the largest value in the image.
        /// </summary>
        public int[] Histogram(RawImage image)
        {
            var histogram = new int[(int)Math.Max(0, Maximum(image)) + 1];
            Fold(image, (unused, v) => v >= 0 ? ++histogram[(int)v] : 0, 0);
            return histogram;
        }

        /// <summary>
        /// The number of pixels that hold the value.
        /// </summary>
        public int Count(RawImage image, double value)
        {
            return (int)Fold(image, (count, v) => v == value ? count + 1 : count, 0);
        }

        /// <summary>
        /// The given number of highest local maxima: pixels larger than their 8 neighbours (the first
        /// of equal neighbours counts), highest first.
        /// </summary>
        public RIPL.Peak[] FindLocalMaxima(RawImage image, int numberOfMaxima)
        {
            var peaks = new System.Collections.Generic.List<RIPL.Peak>();
            for (int y = 0; y < image.Size.Height; y++)
            {
                for (int x = 0; x < image.Size.Width; x++)
                {
                    double value = image[x, y];
                    bool isMaximum = true;
                    for (int j = Math.Max(0, y - 1); j <= Math.Min(image.Size.Height - 1, y + 1) && isMaximum; j++)
                    {
                        for (int i = Math.Max(0, x - 1); i <= Math.Min(image.Size.Width - 1, x + 1); i++)
                        {
                            if ((i != x || j != y) && (image[i, j] > value || (image[i, j] == value && (j < y || (j == y && i < x)))))
                            {
                                isMaximum = false;
                                break;
                            }
                        }
                    }

                    if (isMaximum)
                    {
                        peaks.Add(new RIPL.Peak(new System.Drawing.PointF(x, y), value));
                    }
                }
            }

            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Take(System.Linq.Enumerable.OrderByDescending(peaks, p => p.Value), numberOfMaxima));
        }

        private static double Fold(RawImage image, Func<double, double, double> function, double seed)
        {
            double result = seed;
            for (int y = 0; y < image.Size.Height; y++)
            {
                for (int x = 0; x < image.Size.Width; x++)
                {
                    result = function(result, image[x, y]);
                }
            }

            return result;
        }
    }
}
