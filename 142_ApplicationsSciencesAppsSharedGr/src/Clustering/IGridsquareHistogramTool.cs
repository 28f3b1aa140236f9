/*
 * Declares the statistics taken over cropped grid squares: an intensity range with a fraction
 * clipped, the full range, one histogram summed from many, and a threshold for spotting broken
 * squares, which may have no value.
 */
using System.Collections.Generic;
using Applications.SciencesAppsShared.Types.GridSquareClustering;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    /// <summary>
    /// Intensity ranges and histograms over a set of cropped grid squares.
    /// </summary>
    public interface IGridsquareHistogramTool
    {
        void GetClippedIntensityRange(IList<IGridSquareCropped> gridSquares, out double minIntensity, out double maxIntensity, double fractionToClip = 0.005);

        void GetFullIntensityRange(IList<IGridSquareCropped> gridSquares, out double minIntensity, out double maxIntensity);

        double[] GetTotalHistogram(double[][] histograms);

        double? GetThresholdForBrokenSquaresDetection(IList<IGridSquareCropped> gridSquares);
    }
}
