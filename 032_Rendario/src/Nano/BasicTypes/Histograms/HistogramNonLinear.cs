using System;

namespace Nano.BasicTypes.Histograms
{
    /// <summary>
    /// A histogram whose bins have their own widths. X holds the lower edge of each bin; a value
    /// falls in the last bin whose edge is at or below it, values below the first edge in bin 0.
    /// </summary>
    public class HistogramNonLinear
    {
        public HistogramNonLinear(double[] binLowerEdges)
        {
            X = binLowerEdges;
        }

        public double[] X { get; }

        public int GetBin(double value)
        {
            var index = Array.BinarySearch(X, value);
            if (index < 0)
                index = ~index - 1;

            return Math.Max(0, Math.Min(index, X.Length - 1));
        }
    }
}
