using System.Linq;

namespace NanoAppLib.Classification
{
    /// <summary>
    /// Counts of the 256 grey levels of an image.
    /// </summary>
    public class Histogram
    {
        public Histogram(IntegralHistogram8Bit counts)
        {
            Counts = counts.Counts.ToArray();
        }

        public long[] Counts { get; }
    }
}
