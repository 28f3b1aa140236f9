using System;
using Rendario.Imaging;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// Statistics of an image's pixels: the histogram counts the pixels of each integer value from 0
    /// to the largest value.
    /// </summary>
    public class ImageStatistics
    {
        private readonly RawImage image;

        public ImageStatistics(RawImage image)
        {
            this.image = image ?? throw new ArgumentNullException(nameof(image));
        }

        public int[] Histogram
        {
            get
            {
                using (var ripl = new RIPL())
                {
                    return ripl.Statistics.Histogram(image);
                }
            }
        }
    }
}
