/*
 * Immutable pair naming one histogram bin by its index along with that bin's value.
 */
namespace Applications.SciencesAppsShared.Tasks.Clustering
{
    public struct HistogramOptimum
    {
        public HistogramOptimum(int binIndex, double binValue)
        {
            BinIndex = binIndex;
            BinValue = binValue;
        }

        public int BinIndex { get; }

        public double BinValue { get; }
    }
}
