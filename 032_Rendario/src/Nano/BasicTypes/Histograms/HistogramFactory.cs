namespace Nano.BasicTypes.Histograms
{
    public static class HistogramFactory
    {
        /// <summary>
        /// numBins bins from min to max that narrow towards max (edges on a square-root scale),
        /// so high scores are told apart more finely than low ones.
        /// </summary>
        public static HistogramNonLinear CreateNonLinearlySpacedBinHistogram(double min, double max, int numBins)
        {
            var edges = new double[numBins];
            for (var i = 0; i < numBins; i++)
            {
                var fraction = (double)i / numBins;
                edges[i] = min + (max - min) * System.Math.Sqrt(fraction);
            }

            return new HistogramNonLinear(edges);
        }
    }
}
