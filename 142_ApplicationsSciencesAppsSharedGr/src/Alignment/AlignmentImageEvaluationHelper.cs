/*
 * Scores how much fine structure an image holds, and finds where a smaller window of that
 * structure is strongest. Both public routines blur a 32-bit float copy with Gaussians of 1.0 and
 * 1.1 and take the absolute difference. GetAverageLogMagnitude averages that over the image
 * centre. GetBestPositionForHighLmAlignmentOnImage passes it to GetBestPosition, which slides a
 * window (image size divided by the magnification ratio) over every pixel, using one
 * SlopedMovingSum per column plus one per row. The best window's centre is returned as a pixel
 * offset from the image centre, and debug images are written only on request.
 */
using System;
using System.Drawing;
using System.Linq;
using Applications.SciencesAppsShared.GridAtlas.Datamodel.Alignment;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Tasks.Helpers;
using Rendario.Imaging;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    public static class AlignmentImageEvaluationHelper
    {
        /// <summary>
        /// Subdirectory name given to IntermediateImagesHelper for every debug image this class
        /// saves.
        /// </summary>
        private const string IntermediateImagesDirectoryName = "GetBestOverviewPosition";

        /// <summary>
        /// Returns the mean absolute Gaussian difference over the central half-width by half-height
        /// area, so the image borders do not contribute.
        /// </summary>
        public static double GetAverageLogMagnitude(RawImage image)
        {
            var cutoutSize = new Size(image.Size.Width / 2, image.Size.Height / 2);
            // For a 2048x2048 image, the cutout is 1024x1024 and starts at (512, 512).
            var cutOutRectangle = new Rectangle(cutoutSize.Width / 2, cutoutSize.Height / 2, cutoutSize.Width, cutoutSize.Height);
            // The factor comes from the full image width, not the cutout: width 4096 gives 8, so
            // the 2048-wide cutout shrinks to 256. Any width of 512 or less gives 1, and integer
            // division makes 1000 give 1.
            var rebinning = image.Size.Width > 512 ? image.Size.Width / 512 : 1;

            // Each intermediate image is disposed when the block ends, and only the mean is kept.
            // Both blurs read the same float image, so their small sigma difference keeps only a
            // narrow band of fine detail.
            using (var ripl = new RIPL())
            using (var cutout = ripl.Conversions.Copy(image, cutOutRectangle))
            using (var rebinned = ripl.Geometric.Rebin(cutout, rebinning))
            using (var cast = ripl.Conversions.Cast(rebinned, 32, RawImage.Encoding.FLOAT))
            using (var gaussFirstPass = ripl.Filters.Gauss(cast, 1.0))
            using (var gaussSecondPass = ripl.Filters.Gauss(cast, 1.1))
            using (var gaussDifference = ripl.Basic.Subtract(gaussFirstPass, gaussSecondPass))
            using (var gaussAbsolute = ripl.Basic.Abs(gaussDifference))
            {
                return ripl.Statistics.Mean(gaussAbsolute);
            }
        }

        public static SizeF GetBestPositionForHighLmAlignmentOnImage(RawImage image, double magnificationRatio, bool saveIntermediateImages)
        {
            // Window size in pixels; for example, 4096x4096 with ratio 8 gives 512x512.
            var cutoutSize = new Size((int)(image.Size.Width / magnificationRatio), (int)(image.Size.Height / magnificationRatio));

            using (var ripl = new RIPL())
            using (var cast = ripl.Conversions.Cast(image, 32, RawImage.Encoding.FLOAT))
            using (var gaussFirstPass = ripl.Filters.Gauss(cast, 1.0))
            using (var gaussSecondPass = ripl.Filters.Gauss(cast, 1.1))
            using (var gaussDifference = ripl.Basic.Subtract(gaussFirstPass, gaussSecondPass))
            using (var gaussAbsolute = ripl.Basic.Abs(gaussDifference))
            {
                // The byte buffer is reinterpreted as floats and indexed as x + y * width by the
                // helpers below.
                var buffer = gaussAbsolute.ToBytes();
                var floatArray = new float[buffer.Length / sizeof(float)];
                Buffer.BlockCopy(buffer, 0, floatArray, 0, buffer.Length);
                var (outerMaxPositionX, outerMaxPositionY, qualitySumImage) = GetBestPosition(floatArray, image.Size, cutoutSize, saveIntermediateImages);

                if (saveIntermediateImages)
                {
                    var path = IntermediateImagesHelper.GetDirectoryPath(IntermediateImagesDirectoryName);
                    IntermediateImagesHelper.SaveIntermediateImage(path, "ReferenceImage", cast);
                    IntermediateImagesHelper.SaveIntermediateImage(path, "GaussDifference", gaussDifference);
                    IntermediateImagesHelper.SaveIntermediateImage(path, "QualitySum", qualitySumImage, image.Size);
                    // Copies the chosen window, centred on the best position, so it can be
                    // inspected next to the quality map.
                    using (var finalArea = ripl.Conversions.Copy(image, new Rectangle(outerMaxPositionX - cutoutSize.Width / 2, outerMaxPositionY - cutoutSize.Height / 2, cutoutSize.Width, cutoutSize.Height)))
                    {
                        IntermediateImagesHelper.SaveIntermediateImage(path, "FinalArea", finalArea);
                    }
                }
                // Offset in pixels of the best centre from the image centre; in a 1024x1024 image,
                // a centre of (600, 400) gives (88, -112).
                return new SizeF(outerMaxPositionX - image.Size.Width / 2, outerMaxPositionY - image.Size.Height / 2);
            }
        }

        /// <summary>
        /// Returns the centre of the highest-scoring window plus, when saving, the per-pixel score
        /// map; otherwise the map stays empty and is never indexed.
        /// </summary>
        private static (int maxX, int maxY, float[] qualitySumImage) GetBestPosition(float[] floatArray, Size imageSize, Size cutoutSize, bool saveIntermediateImages)
        {
            var qualityValues = Array.Empty<float>();
            if (saveIntermediateImages)
            {
                qualityValues = new float[imageSize.Width * imageSize.Height];
            }

            int maxX = 0;
            int maxY = 0;
            double maxSum = 0;
            // One running sum per column, advanced once per row, holding the vertical weighted sum
            // over the last cutout-height rows of that column.
            var columnSums = new SlopedMovingSum[imageSize.Width];

            for (int i = 0; i < imageSize.Width; ++i)
            {
                columnSums[i] = new SlopedMovingSum();
            }

            for (int y = 0; y < imageSize.Height; ++y)
            {
                // Restarted on each row; it combines the column sums horizontally into the full
                // window score ending at (x, y).
                var rowSum = new SlopedMovingSum();

                for (int x = 0; x < imageSize.Width; ++x)
                {
                    UpdateColumnSum(columnSums[x], floatArray, imageSize, cutoutSize, x, y);

                    // Must follow the column update for x; the other columns it reads lie left of
                    // x and were already advanced for this row.
                    UpdateRowSum(rowSum, columnSums, cutoutSize, x);

                    if (saveIntermediateImages)
                    {
                        qualityValues[x + y * imageSize.Width] = (float)(rowSum.Sum);
                    }

                    // Only windows lying wholly inside the image are candidates. With >=, ties go
                    // to the later scan position. If the window is larger than the image, no
                    // candidate exists and (0, 0) is used.
                    if (rowSum.Sum >= maxSum && x + 1 >= cutoutSize.Width && y + 1 >= cutoutSize.Height)
                    {
                        maxX = x;
                        maxY = y;
                        maxSum = rowSum.Sum;
                    }
                }
            }

            // (maxX, maxY) is the window's bottom-right pixel; width 256 and maxX 300 cover
            // columns 45..300, whose centre is 300 - 128 + 1 = 173.
            return (maxX - cutoutSize.Width / 2 + 1, maxY - cutoutSize.Height / 2 + 1, qualityValues);
        }

        private static void UpdateColumnSum(SlopedMovingSum columnSum, float[] floatArray, Size imageSize, Size cutoutSize, int x, int y)
        {
            // The two inner sample rows sit a quarter of the window height in from each end.
            const int divider = 4;
            // Rows above the image count as 0, so windows near the top are only partly filled.
            var topNotInImage = (y - cutoutSize.Height) < 0;
            var topBottomDelimiterNotInImage = (y - (cutoutSize.Height - (cutoutSize.Height / divider))) < 0;
            var bottomTopDelimiterNotInImage = ((y - cutoutSize.Height / divider)) < 0;

            float endItem = floatArray[x + (y) * imageSize.Width];
            float bottomTopItem = bottomTopDelimiterNotInImage ? 0 : floatArray[x + (y - cutoutSize.Height / divider) * imageSize.Width];
            float topBottomItem = topBottomDelimiterNotInImage ? 0 : floatArray[x + (y - (cutoutSize.Height - (cutoutSize.Height / divider))) * imageSize.Width];
            // With height 200 and y 260, rows 260, 210, 110 and 60 are read; at y 120, rows 120
            // and 70 are read and the other two are 0.
            float firstItem = topNotInImage ? 0 : floatArray[x + (y - (cutoutSize.Height)) * imageSize.Width];

            // The last argument is the ramp length, a quarter of the window height.
            columnSum.Update(endItem, bottomTopItem, topBottomItem, firstItem, cutoutSize.Height / divider);
        }

        /// <summary>
        /// Horizontal counterpart of UpdateColumnSum, sampling the column sums rather than pixels.
        /// </summary>
        private static void UpdateRowSum(SlopedMovingSum rowSum, SlopedMovingSum[] columnAverages, Size cutoutSize, int x)
        {
            const int divider = 4;
            var leftNotInImage = x - cutoutSize.Width < 0;
            var leftRightDelimiterNotInImage = x - cutoutSize.Width + cutoutSize.Width / divider < 0;
            var rightLeftDelimiterNotInImage = x - cutoutSize.Width / divider < 0;

            double leftEndValue = leftNotInImage ? 0 : columnAverages[x - cutoutSize.Width].Sum;
            double leftRightValue = leftRightDelimiterNotInImage ? 0 : columnAverages[x - cutoutSize.Width + cutoutSize.Width / divider].Sum;
            // With width 200 and x 230, columns 230, 180, 80 and 30 are read.
            double rightLeftValue = rightLeftDelimiterNotInImage ? 0 : columnAverages[x - cutoutSize.Width / divider].Sum;
            double rightEndValue = columnAverages[x].Sum;

            rowSum.Update(rightEndValue, rightLeftValue, leftRightValue, leftEndValue, cutoutSize.Width / divider);
        }

        public static double DistanceFromStageCenter(StagePosition position)
        {
            // Euclidean distance from the stage origin (0, 0), used to prefer tiles near the
            // centre.
            return Math.Sqrt(position.X * position.X + position.Y * position.Y);
        }
    }
}
