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
