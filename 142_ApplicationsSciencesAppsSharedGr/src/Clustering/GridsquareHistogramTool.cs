/*
 * Derives an intensity threshold for spotting broken grid squares from the masked pixel histograms
 * of many cropped squares. GetThresholdForBrokenSquaresDetection clips the shared intensity range
 * with GetClippedIntensityRange and averages the per-square normalized histograms over that range.
 * It hands the result to HistogramWithProperties, which normalizes it and lists its local maxima
 * and minima in bin order. The threshold bin is then either the valley between the main peak and a
 * later peak, or a point a few estimated sigmas right of the main peak, and it is turned back into
 * an intensity. Per-square work runs in parallel, each iteration writing only its own array slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.GridSquareClustering;
using Rendario.Applications.Common.Algorithms;
using Rendario.Imaging;
using Rendario.SharedObjects;
using static Rendario.Imaging.RIPL;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    public class GridsquareHistogramTool : IGridsquareHistogramTool
    {
        private readonly IStatistics statistics;

        /// <summary>
        /// A null argument falls back to a new Statistics instance, so another IStatistics can be
        /// injected.
        /// </summary>
        public GridsquareHistogramTool(IStatistics stats = null)
        {
            statistics = stats ?? new Statistics();
        }

        /// <summary>
        /// Over all squares, takes the lowest clipped minimum and the highest clipped maximum; an
        /// empty list yields 0 and 0.
        /// </summary>
        public void GetClippedIntensityRange(IList<IGridSquareCropped> gridSquares, out double minIntensity, out double maxIntensity, double fractionToClip = 0.005)
        {
            int squareCount = gridSquares.Count;
            double[] maxIntensities = new double[squareCount];
            double[] minIntensities = new double[squareCount];
            ParallelHelper.SafeParallelForEach(Enumerable.Range(0, squareCount), i =>
            {
                IGridSquareCropped square = gridSquares[i];
                statistics.GetImageRangeMasked(square.Image, out double actualMin, out double actualMax, square.Mask);
                // Width of one of 256 bins; for a range of 0 to 512 each bin is 2 wide.
                double binWidth = (actualMax - actualMin) / 256;
                double[] histo = statistics.MaskHistogram(square.Image, square.Mask, actualMax, actualMin, 256);
                // If the mask covers no pixels, total is 0, every share is NaN, neither loop
                // breaks and the unclipped range is kept.
                double total = histo.Sum();
                double clippedMax = actualMax;
                double clippedMin = actualMin;

                double sum = 0.0;
                double threshold = 1.0 - fractionToClip;

                // With fractionToClip 0.005, stops at the first bin where the running share passes
                // 0.995, so the top 0.5% of pixels fall above clippedMax.
                for (int k = 0; k < histo.Length; k++)
                {
                    sum += histo[k] / total;
                    if (sum > threshold)
                    {
                        // Uses the lower edge of bin k: with actualMin 0, binWidth 2 and k 200,
                        // clippedMax is 400.
                        clippedMax = actualMin + k * binWidth;
                        break; ;
                    }
                }
                // Walks down from the top bin and stops at the first bin where the running share
                // passes the threshold, so the bottom fractionToClip of pixels fall below clippedMin.
                sum = 0.0;
                for (int k = histo.Length - 1; k >= 0; k--)
                {
                    sum += histo[k] / total;
                    if (sum > threshold)
                    {
                        clippedMin = actualMin + k * binWidth;
                        break;
                    }
                }
                // Each iteration writes only index i, so the arrays need no locking.
                minIntensities[i] = clippedMin;
                maxIntensities[i] = clippedMax;
            });
            minIntensity = minIntensities.Any() ? minIntensities.Min() : 0;
            maxIntensity = maxIntensities.Any() ? maxIntensities.Max() : 0;
        }

        /// <summary>
        /// Gives the same per-square masked range without clipping; unlike the clipped version, an
        /// empty list makes Min throw InvalidOperationException.
        /// </summary>
        public void GetFullIntensityRange(IList<IGridSquareCropped> gridSquares, out double minIntensity, out double maxIntensity)
        {
            int squareCount = gridSquares.Count;
            double[] maxIntensities = new double[squareCount];
            double[] minIntensities = new double[squareCount];
            ParallelHelper.SafeParallelForEach(Enumerable.Range(0, squareCount), i =>
            {
                IGridSquareCropped square = gridSquares[i];
                statistics.GetImageRangeMasked(square.Image, out double imgMin, out double imgMax, square.Mask);
                minIntensities[i] = imgMin;
                maxIntensities[i] = imgMax;
            });
            minIntensity = minIntensities.Min();
            maxIntensity = maxIntensities.Max();
        }


        /// <summary>
        /// Bin-wise mean of equally long histograms, with the bin count taken from the first; [1,3]
        /// and [3,5] give [2,4]. An empty array makes First throw.
        /// </summary>
        public double[] GetTotalHistogram(double[][] histograms)
        {
            int squareCount = histograms.Length;
            int histogramBins = histograms.First().Length;
            double[] totalHisto = new double[histogramBins];
            foreach (var histogram in histograms)
            {
                for (int binIndex = 0; binIndex < histogramBins; binIndex++)
                {
                    totalHisto[binIndex] += histogram[binIndex];
                }
            }
            for (int binIndex = 0; binIndex < histogramBins; binIndex++)
            {
                totalHisto[binIndex] /= squareCount;
            }
            return totalHisto;
        }

        /// <summary>
        /// Builds one masked, clipped PDF per square over the shared range with the configured bin
        /// count, then averages them; it is virtual so a subclass can supply its own histogram.
        /// </summary>
        protected virtual double[] GetTotalHistogram(IList<IGridSquareCropped> gridSquares, double minIntensity, double maxIntensity)
        {
            int histogramBins = CategorizationSettings.GetNrOfBins();
            int squareCount = gridSquares.Count;
            double[][] histograms = new double[squareCount][];
            ParallelHelper.SafeParallelForEach(Enumerable.Range(0, squareCount), i =>
            {
                IGridSquareCropped square = gridSquares[i];
                histograms[i] = statistics.GetMaskedClippedPdf(square.Image, square.Mask, maxIntensity, minIntensity, histogramBins);
            });
            double[] totalHistogram = GetTotalHistogram(histograms);
            return totalHistogram;
        }

        /// <summary>
        /// Returns null when there is nothing to analyse, when fewer than 32 bins are configured or
        /// when no usable main peak exists; RemoveBrokenGridsquaresTask then keeps every square.
        /// </summary>
        public double? GetThresholdForBrokenSquaresDetection(IList<IGridSquareCropped> gridSquares)
        {
            // sanity checks
            if (gridSquares == null || !gridSquares.Any() || CategorizationSettings.GetNrOfBins() < 32)
            {
                return null;
            }

            // calculate histogram over all crops
            GetClippedIntensityRange(gridSquares, out double minIntensity, out double maxIntensity);
            double[] totalHistogram = GetTotalHistogram(gridSquares, minIntensity, maxIntensity);
            // The constructor normalizes the averaged histogram again and finds its optima.
            HistogramWithProperties totalHistogramWithProperties = new HistogramWithProperties(totalHistogram, minIntensity, maxIntensity);

            // find main peak: crack filling
            int indicesToSkipFromStart = totalHistogramWithProperties.NrOfBins / 8;
            // With 64 bins a peak must lie in bins 9 to 61, past the first eighth and clear of the
            // last two bins.
            var maxima = totalHistogramWithProperties.Maxima.Where(m => m.BinIndex > indicesToSkipFromStart && m.BinIndex < totalHistogramWithProperties.NrOfBins - 2).ToArray(); // exclude the first peaks, they can be part of the background
            if (!maxima.Any())
            {
                return null;
            }
            // The tallest remaining maximum is taken as the main peak.
            int maxPeakPosition = maxima.OrderByDescending(m => m.BinValue).First().BinIndex;

            // find maximum that is not in the crack-filling - it should be the biggest peak
            int indicesToSkipFromMainPeak = totalHistogramWithProperties.NrOfBins / 8;
            // Later peaks must sit more than an eighth of the bins beyond the main peak; with 64
            // bins and a main peak at 20, that means bin 29 or above.
            var secondMaxima = totalHistogramWithProperties.Maxima.Where(m => m.BinIndex > maxPeakPosition + indicesToSkipFromMainPeak).ToArray();
            int threshold;
            if (secondMaxima.Any())
            {
                int secondMaxPeakPosition = secondMaxima.OrderByDescending(m => m.BinValue).First().BinIndex;
                IEnumerable<HistogramOptimum> minima = totalHistogramWithProperties.Minima.Where(m => m.BinIndex > maxPeakPosition && m.BinIndex < secondMaxPeakPosition);
                // Minima are stored in ascending bin order, so First picks the valley nearest the
                // main peak; if no minimum lies between the two peaks, First throws
                // InvalidOperationException.
                threshold = minima.First().BinIndex;
            }
            else // no maxima found: no crack-filling detected
            {
                // Only the right flank is measured and then doubled; 2.355 is the Gaussian ratio
                // of full width at half maximum to sigma.
                double rhm = totalHistogramWithProperties.GetHalfHeightPositionRight(maxPeakPosition);
                double halfMaxWidthRight = rhm - maxPeakPosition;
                double fwhm = 2 * halfMaxWidthRight;
                double sigmaEstimate = fwhm / 2.355;
                double thresholdValue = CategorizationSettings.GetFwhhRemovalThresholdSigmaFactor() * sigmaEstimate;
                // Rounds the offset half up: a peak at 20 with its right half height at 24.7 gives
                // fwhm 9.4 and sigma about 3.99, so with a factor of 3 the offset 11.97 becomes 12
                // and the threshold bin is 32.
                threshold = maxPeakPosition + (int)(thresholdValue + 0.5);
            }
            // Keeps the threshold below the last bin even when the sigma offset overshoots.
            threshold = Math.Min(threshold, totalHistogramWithProperties.NrOfBins - 2);
            // Maps the bin to its lower-edge intensity; a range of 0 to 1000 over 64 bins puts bin
            // 32 at 500.
            double fwhmThreshold = totalHistogramWithProperties.GetBinIntensity(threshold);
            return fwhmThreshold;
        }
    }

    /// <summary>
    /// Wraps a histogram normalized to sum 1 together with the intensity range it spans, and lists
    /// its local maxima and minima in ascending bin order, found once in the constructor.
    /// </summary>
    public class HistogramWithProperties
    {
        public int NrOfBins => histogram.Length;
        public double[] PDF => histogram;
        private readonly double minValue;
        private readonly double maxValue;
        private readonly double[] histogram;
        public IList<HistogramOptimum> Minima { get; } = new List<HistogramOptimum>();
        public IList<HistogramOptimum> Maxima { get; } = new List<HistogramOptimum>();

        public HistogramWithProperties(double[] histogram, double minValue, double maxValue)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
            double sum = histogram.Sum();
            // An all-zero histogram divides zero by zero here, so every bin becomes NaN.
            this.histogram = histogram.Select(v => v / sum).ToArray(); // normalize to PDF
            CalculateOptima();
        }

        public double GetBinStep()
        {
            double intensityRange = maxValue - minValue;
            return intensityRange / NrOfBins;
        }

        public double GetBinIntensity(int binIndex)
        {
            // Bin positions are lower edges: bin 0 is minValue and bin NrOfBins would be maxValue.
            return minValue + binIndex * GetBinStep();
        }

        /// <summary>
        /// Width in bins, possibly fractional, between the two half-height crossings; it is 0 when
        /// index is not a recorded maximum, since both sides then return index.
        /// </summary>
        public double GetPeakFwhh(int index)
        {
            double halfMaxWidthLeft = GetHalfHeightPositionLeft(index);
            double halfMaxWidthRight = GetHalfHeightPositionRight(index);
            double halfMaxWidth = halfMaxWidthRight - halfMaxWidthLeft;
            return halfMaxWidth;
        }

        public double GetHalfHeightPositionLeft(int index)
        {
            if (!Maxima.Select(m => m.BinIndex).Contains(index))
            {
                return index;
            }
            // Half the stored height of the peak, in normalized units.
            double yToSolveFor = Maxima.First(m => m.BinIndex == index).BinValue / 2;
            int iLeft = index;
            // Walks left while the neighbour is still above half height, stopping at bin 1 so
            // iLeft - 1 stays a valid index.
            while (iLeft > 1 && histogram[iLeft - 1] > yToSolveFor)
            {
                iLeft--;
            }
            return SolveLinearEquation(iLeft - 1, iLeft, yToSolveFor);
        }

        public double GetHalfHeightPositionRight(int index)
        {
            if (!Maxima.Select(m => m.BinIndex).Contains(index))
            {
                return index;
            }
            double yToSolveFor = Maxima.First(m => m.BinIndex == index).BinValue / 2;
            int iRight = index;
            // Stops at NrOfBins - 2 so that iRight + 1 stays inside the array.
            while (iRight < NrOfBins - 2 && histogram[iRight + 1] > yToSolveFor)
            {
                iRight++;
            }
            return SolveLinearEquation(iRight, iRight + 1, yToSolveFor);
        }

        /// <summary>
        /// Solves the line through two adjacent bins for x, so deltaY is the slope; 0.04 at bin 10,
        /// 0.02 at bin 11 and a target of 0.03 give 10.5.
        /// </summary>
        private double SolveLinearEquation(int x1, int x2, double yToSolveFor)
        {
            double px1 = histogram[x1];
            double px2 = histogram[x2];
            double deltaY = px2 - px1;
            double intercept = px1 - deltaY * x1;
            return (yToSolveFor - intercept) / deltaY;
        }

        /// <summary>
        /// Needs at least two bins, and appends entries in ascending bin order, which the
        /// first-minimum lookup in GetThresholdForBrokenSquaresDetection relies on.
        /// </summary>
        private void CalculateOptima()
        {
            // Bin 0 has only a right neighbour: it is a maximum when it is not below bin 1 and is
            // nonzero, otherwise a minimum when it is not above bin 1, so an empty bin 0 next to
            // an empty bin 1 counts as a minimum.
            if (histogram[0] >= histogram[1] && histogram[0] != 0.0)
            {
                this.Maxima.Add(new HistogramOptimum(0, histogram[0]));
            }
            else if (histogram[0] <= histogram[1])
            {
                this.Minima.Add(new HistogramOptimum(0, histogram[0]));
            }

            int k = 1;
            while (k < NrOfBins - 1) // end when we hit the last bin
            {
                double probK = histogram[k];
                double probKn_1 = histogram[k - 1];
                double probKp1 = histogram[k + 1];
                // A maximum needs a strict rise from the left and no rise to the right, so a
                // plateau's first bin starts it; zero bins are never maxima.
                bool isMaximum = probK > probKn_1 && probK >= probKp1 && probK != 0.0;
                if (isMaximum)
                {
                    int iPeakFirst = k;
                    // Extends across a plateau of equal values to its last bin; bins 3 to 5 all at
                    // 0.1 with lower neighbours give iPeakFirst 3, iPeakLast 5 and a peak at 4.
                    while (probK == probKp1 && k < (NrOfBins - 1))
                    {
                        k++;
                        if (k == NrOfBins - 1)
                        {
                            break;
                        }
                        probKp1 = histogram[k + 1];
                    }
                    int iPeakLast = k;
                    // better solution than just the peak would be interpolation between real peak and neighbours' values taking into account the real shift
                    int iPeak = (iPeakFirst + iPeakLast) / 2;
                    // A plateau running into the last bin is pinned to that bin instead of its
                    // middle.
                    if (iPeakLast == NrOfBins - 1)
                    {
                        iPeak = NrOfBins - 1; // make sure LastBin is not reachable
                    }
                    this.Maxima.Add(new HistogramOptimum(iPeak, histogram[iPeak]));
                    // Steps past the plateau, so its bins are not tested again.
                    k++;
                }
                else // is minimum
                {
                    // Mirrors the maximum test with a strict fall from the left; unlike maxima,
                    // zero-valued bins can be minima.
                    bool isMinimum = probK < probKn_1 && probK <= probKp1;
                    if (isMinimum)
                    {
                        int iMinimaFirst = k;
                        while (probK == probKp1 && k < (NrOfBins - 1))
                        {
                            k++;
                            if (k == NrOfBins - 1)
                            {
                                break;
                            }
                            probKp1 = histogram[k + 1];
                        }
                        int iMinimaLast = k;
                        // better solution than just the minima would be interpolation between real minima and neighbours' values taking into account the real shift
                        int iMinima = (iMinimaFirst + iMinimaLast) / 2;
                        if (iMinimaLast == NrOfBins - 1)
                        {
                            iMinima = NrOfBins - 1; // make sure LastBin is not reachable
                        }
                        this.Minima.Add(new HistogramOptimum(iMinima, histogram[iMinima]));
                        k++;
                    }
                    else
                    {
                        k++;
                    }
                }
            }

            // The last bin is compared only with its left neighbour and is recorded only when
            // strictly higher or lower, so a flat tail adds nothing here.
            int iLast = NrOfBins - 1;
            if (histogram[iLast] > histogram[iLast - 1])
            {
                this.Maxima.Add(new HistogramOptimum(iLast, histogram[iLast]));
            }
            else if (histogram[iLast] < histogram[iLast - 1])
            {
                this.Minima.Add(new HistogramOptimum(iLast, histogram[iLast]));
            }
        }
    }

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
