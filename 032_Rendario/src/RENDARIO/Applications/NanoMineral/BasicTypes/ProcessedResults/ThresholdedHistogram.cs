using System;

namespace RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults
{
    /// <summary>
    /// Counts of the 256 grey levels of a texture layer; levels below Threshold are background.
    /// </summary>
    public class ThresholdedHistogram
    {
        public ThresholdedHistogram(long[] counts, byte threshold)
        {
            if (counts.Length != 256)
                throw new ArgumentException("A histogram has 256 levels", nameof(counts));
            Counts = counts;
            Threshold = threshold;
        }

        public long[] Counts { get; }
        public byte Threshold { get; }
    }
}
