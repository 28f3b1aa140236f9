/*
 * Sorts cropped grid squares into intact and broken lists by how much of each masked square falls
 * in its largest connected regions after thresholding at an intensity supplied by the histogram
 * tool. GridSquares must be set before Execute, which clears both outputs, asks for the threshold
 * and marks every square intact when none is found. Otherwise PerformFiltering scores the squares
 * in parallel, and CreateOutput assigns them in input order, falling back to all intact when fewer
 * than half pass.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.GridSquareClustering;
using Rendario.Applications.Common.Algorithms;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using Rendario.Imaging;
using static Rendario.Imaging.RIPL;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    public class RemoveBrokenGridsquaresTask : IRemoveBrokenGridsquaresTask, ITask
    {
        /// <summary>
        /// Input that can only be set from outside; setting null makes Execute return with both
        /// outputs empty.
        /// </summary>
        public IList<IGridSquareCropped> GridSquares { private get; set; } = new List<IGridSquareCropped>();

        public IList<IGridSquareCropped> GridSquaresIntact { get; } = new List<IGridSquareCropped>();

        public IList<IGridSquareCropped> GridSquaresBroken { get; } = new List<IGridSquareCropped>();

        private readonly IGridsquareHistogramTool histogramTool;
        private const int NumberOfLargeAreasToUse = 5;

        public RemoveBrokenGridsquaresTask(IGridsquareHistogramTool calculator = null)
        {
            histogramTool = calculator ?? new GridsquareHistogramTool(new Statistics());
        }

        public void Execute()
        {
            // Cleared first so a later run does not append to earlier results, even when it
            // returns early.
            GridSquaresIntact.Clear();
            GridSquaresBroken.Clear();
            if (GridSquares == null || !GridSquares.Any())
            {
                return;
            }

            double? threshold = histogramTool.GetThresholdForBrokenSquaresDetection(GridSquares);
            if (threshold != null)
            {
                PerformFiltering(threshold.Value);
            }
            else
            {
                foreach (var gridSquare in GridSquares)
                {
                    GridSquaresIntact.Add(gridSquare);
                }
            }
        }

        protected virtual double GetRatioOfPixelsInLargeRegions(IGridSquareCropped square, double threshold)
        {
            using (RIPL ripl = new RIPL())
            {
                // Rebins by 2 with averaging, so each pixel counted below stands for a 2 x 2
                // block, hence the later multiply by 4.
                using (RawImage buildBinary = ripl.Geometric.Rebin(square.Image, 2, RIPL.RebinMode.Average))
                {
                    using (RawImage binary2 = ripl.Basic.Threshold(buildBinary, threshold, 0.0, threshold, 255.0))
                    {
                        using (RawImage imageLabels = ripl.Morphology.LabelRegions(binary2, RIPL.Connectedness.EightConnected))
                        {
                            // Skip(1) drops the count for label value 0, leaving one pixel count
                            // per labelled region.
                            var h = ripl.Statistics.Histogram(imageLabels).Skip(1);
                            // Sum of the five biggest regions; 300 rebinned pixels become 1200
                            // after the scale by 4.
                            int pixelsOfLargestRegions = h.OrderByDescending(c => c).Take(NumberOfLargeAreasToUse).Sum();
                            pixelsOfLargestRegions *= 4; // due to subsampling
                            double maxMaskValue = ripl.Statistics.Maximum(square.Mask);
                            // Masked pixels are those equal to the mask's maximum value.
                            double maskedPixels = ripl.Statistics.Count(square.Mask, maxMaskValue);
                            double maskCoverage = maskedPixels / (square.Image.Size.Height * square.Image.Size.Width);
                            bool isMaskEnough = maskCoverage > CategorizationSettings.GetMinimumGridsquareAreaForRemoval();
                            // With 4000 masked pixels, 1200 gives a ratio of 0.3; a square whose
                            // mask covers too little of the image returns 0, which passes any
                            // allowed crack ratio of zero or more.
                            return isMaskEnough ? pixelsOfLargestRegions / maskedPixels : 0.0;
                        }
                    }
                }
            }
        }

        private void PerformFiltering(double threshold)
        {
            // ConcurrentBag is used because squares are added from parallel iterations.
            var intactGridsquaresBag = new ConcurrentBag<IGridSquareCropped>();
            double maxCrackRatio = CategorizationSettings.GetMaximumAllowedCrackRatio();
            ParallelHelper.SafeParallelForEach(GridSquares, square =>
            {
                double ratioInLargestRegions = GetRatioOfPixelsInLargeRegions(square, threshold);
                if (ratioInLargestRegions <= maxCrackRatio)
                {
                    intactGridsquaresBag.Add(square);
                }
            });

            CreateOutput(intactGridsquaresBag);
        }

        private void CreateOutput(IReadOnlyCollection<IGridSquareCropped> intactGridsquaresBag)
        {
            // simple sanity check, if something goes wrong, retain all gridsquares
            bool tooManyBroken = intactGridsquaresBag.Count < GridSquares.Count / 2;
            // Integer division: with 7 squares the limit is 3, so 2 intact squares trigger the
            // fallback and 3 do not.
            if (tooManyBroken)
            {
                var message = $"Too many gridsquares were detected as broken: {intactGridsquaresBag.Count} out of {GridSquares.Count} intact";
                Log.Developer2.Information(message);
            }
            foreach (var gridSquare in GridSquares)
            {
                // Walks GridSquares rather than the bag so both outputs keep input order; Contains
                // searches the bag linearly for each square.
                IList<IGridSquareCropped> listToAdd = tooManyBroken || intactGridsquaresBag.Contains(gridSquare) ? GridSquaresIntact : GridSquaresBroken;
                listToAdd.Add(gridSquare);
            }
        }

        private static readonly LogMessage Log = new LogMessage("RemoveBrokenGridsquaresTask", typeof(RemoveBrokenGridsquaresTask));
    }
}
