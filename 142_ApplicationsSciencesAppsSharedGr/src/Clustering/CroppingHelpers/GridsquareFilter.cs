/*
 * Filters detected grid squares down to a consistent set, and checks whether a crop mask holds
 * enough marked pixels. FilterGridsquares first drops shapes too far from square with IsSquare. It
 * then takes the upper-median area of the survivors and keeps the squares within
 * SurfaceRatioThreshold of it, while sets of fewer than ten squares pass untouched. The thresholds
 * are instance fields that SetSettings overwrites, and each rejection is logged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rendario.Applications.Common.Logging;
using Rendario.Imaging;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering.CroppingHelpers
{
    public class GridsquareFilter : IGridsquareFilter
    {
        /// <summary>
        /// Rotation tolerance in radians, read by RotationIsOk and replaced by SetSettings.
        /// </summary>
        private double RotationThreshold = 0.39269908169872414; // 22.5 degrees
        private double SurfaceRatioThreshold = 4; // max 4 times smaller size - 4 is clipped during filling 2 found_squares
        private double PixelCountThreshold = 0.25; // max of set threshold in CropTask
        private const int MinimumNumberOfSquares = 10;
        private const double SquarenessThreshold = 0.25; // this gives 4:1 and 1:4 ratio
        private const double ninetyDegrees = Math.PI / 2;

        public IEnumerable<GridsquareBasicProperties> FilterGridsquares(IEnumerable<GridsquareBasicProperties> input)
        {
            List<GridsquareBasicProperties> remaining = input.ToList();

            int squaresCount = remaining.Count;
            // With fewer than ten squares no median is taken, so the input comes back whole.
            bool filteringDeactivated = squaresCount < MinimumNumberOfSquares;
            if (filteringDeactivated)
            {
                return remaining;
            }

            List<GridsquareBasicProperties> squaresFromSquareGrid = remaining.Where(s => IsSquare(s.Size)).ToList();

            if (squaresFromSquareGrid.Count == 0)
            {
                return squaresFromSquareGrid;
            }

            // For four survivors the sorted surfaces are indexed at 4 / 2 = 2, the third smallest.
            var surfaces = squaresFromSquareGrid.Select(s => Surface(s.Size));
            // Takes the upper median. At least one item passed the squareness check here.
            double medianSurface = surfaces.OrderBy(s => s).ElementAt(squaresFromSquareGrid.Count / 2);
            // Deferred LINQ: the surface test and its log lines run again each time the result is
            // enumerated, using the threshold current at that moment.
            var toKeep = squaresFromSquareGrid.Where(s => SurfaceIsOk(medianSurface, Surface(s.Size)));

            return toKeep;
        }

        /// <summary>
        /// Folds an angle into 0 to pi/2 by adding or subtracting quarter turns; -0.2 becomes about
        /// 1.371 and 2.0 about 0.429, and exactly pi/2 is left as is.
        /// </summary>
        private double CorrectRotation(double rotation)
        {
            while (rotation < 0)
            {
                rotation = rotation + ninetyDegrees;
            }
            while (rotation > ninetyDegrees)
            {
                rotation = rotation - ninetyDegrees;
            }
            return rotation;
        }

        public void SetSettings(double rotationThreshold, double surfaceRatioThreshold, double pixelCountThreshold)
        {
            RotationThreshold = rotationThreshold;
            SurfaceRatioThreshold = surfaceRatioThreshold;
            PixelCountThreshold = pixelCountThreshold;
        }

        public bool HasEnoughPixels(RawImage maskImage, SizeF correctedNodeSize)
        {
            var imageSharedObject = new MicroscopeImage(maskImage);
            int[] histo = imageSharedObject.Statistics.Histogram;
            // Reversing and taking all but one element drops only the array's first bin, so this
            // counts the pixels in every other bin.
            int quantityOfPixelsWithValue = histo.Reverse().Take(histo.Length - 1).Sum();
            // For a corrected size of 80 x 40 and the default 0.25, at least 800 such pixels are
            // needed.
            bool enough = quantityOfPixelsWithValue >= PixelCountThreshold * correctedNodeSize.Width * correctedNodeSize.Height;
            return enough;
        }

        /// <summary>
        /// Compares angles modulo a quarter turn, folding only squareRotation: with target 0.1 and
        /// a square at 1.5, the delta 1.4 leaves an opposite of about 0.171, which is under the
        /// default 22.5 degrees.
        /// </summary>
        private bool RotationIsOk(double medianRotation, double squareRotation)
        {
            squareRotation = CorrectRotation(squareRotation);
            var deltaRotation = Math.Abs(squareRotation - medianRotation);
            double oppositeRotation = ninetyDegrees - deltaRotation; // the opposite rotation is also a possible result
            double minimumRotation = Math.Min(deltaRotation, oppositeRotation);
            bool result = minimumRotation < RotationThreshold;
            if (!result)
            {
                Log.Developer2.Information($"Removed gridsquare: rotation is not ok. Target={medianRotation}, detected={squareRotation}");
            }
            return result;
        }

        private bool SurfaceIsOk(double medianSurface, double surface)
        {
            // The allowed band runs from median / ratio to median * ratio inclusive; a median of
            // 1000 and ratio 4 accept areas from 250 to 4000.
            double thresholdSmall = medianSurface * SurfaceRatioThreshold;
            double thresholdLarge = medianSurface / SurfaceRatioThreshold;
            bool result = surface <= thresholdSmall && surface >= thresholdLarge;
            if (!result)
            {
                Log.Developer2.Information($"Removed gridsquare: surface is not ok. Target={medianSurface}, detected={surface}");
            }
            return result;
        }

        public bool IsSquare(SizeF size)
        {
            var squareness = size.Width / size.Height;
            // ensure ratio <=1
            squareness = Math.Min(squareness, 1 / squareness);
            // A 100 x 30 square gives 0.3 and passes, while 100 x 20 gives 0.2 and fails; a zero
            // side yields 0 or NaN, and both fail the comparison.
            bool result = squareness >= SquarenessThreshold;
            if (!result)
            {
                Log.Developer2.Information($"Removed gridsquare: squareness is not ok. Ratio={squareness}, Size=({size.Width},{size.Height})");
            }
            return result;
        }

        private double Surface(SizeF size)
        {
            return size.Width * size.Height;
        }

        private static readonly LogMessage Log = new LogMessage("GridsquareFilter", typeof(GridsquareFilter));
    }

    /// <summary>
    /// Immutable per-square input to the filter, holding the node id, rotation and size.
    /// </summary>
    public struct GridsquareBasicProperties
    {
        public double Rotation { get; }
        public SizeF Size { get; }
        public int NodeId { get; }

        public GridsquareBasicProperties(int nodeId, double rotation, SizeF size)
        {
            Rotation = rotation;
            Size = size;
            NodeId = nodeId;
        }
    }
}
