/*
 * Scores a candidate rotation and shift between two equal-sized images as the Pearson correlation
 * of pixel pairs. Both images are binned toward MaxImageSize and Gauss-blurred with Sigma. Each
 * reference pixel is then paired with the transformed pixel at its position rotated about the
 * centre and shifted, and pairs that land outside the image are dropped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rendario.Imaging;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    public class NormalizedCrossCorrelationCalculator : INormalizedCrossCorrelationCalculator
    {
        /// <summary>
        /// MeasureTransformationTask creates this class without changing these defaults.
        /// </summary>
        public int MaxImageSize { get; set; } = 512;
        public double Sigma { get; set; } = 2;

        public double CalculateCorrelationConfidence(RawImage reference, RawImage transformed, double rotation, SizeF shift)
        {
            if (reference.Size != transformed.Size)
            {
                throw new InvalidOperationException("Incompatible image sizes");
            }

            // downscale image if it's too big
            int factor = Math.Max(reference.Size.Width, reference.Size.Height) / MaxImageSize;
            // Integer division picks the bin factor. A 1300-pixel side with MaxImageSize 512 gives
            // 2, while any side under 512 gives 0, which becomes 1, meaning no binning.
            if (factor == 0)
            {
                factor = 1;
            }

            RawImage filteredReferenceImage;
            RawImage filteredTransformedImage;
            using (RIPL ripl = new RIPL())
            using (RawImage resizedReferenceImage = ripl.Geometric.Rebin(reference, factor))
            using (RawImage resizedTransformedImage = ripl.Geometric.Rebin(transformed, factor))
            {
                // The blurred images are created inside the RIPL block but used after it, so they
                // are disposed by hand further down.
                filteredReferenceImage = ripl.Filters.Gauss(resizedReferenceImage, Sigma);
                filteredTransformedImage = ripl.Filters.Gauss(resizedTransformedImage, Sigma);
            }

            // The rotation is in radians and negated here. Each reference offset from the centre
            // is rotated, re-centred, moved by the shift divided by the bin factor, and rounded to
            // the nearest pixel.
            double cos = Math.Cos(-rotation);
            double sin = Math.Sin(-rotation);
            int cx = filteredReferenceImage.Size.Width / 2;
            int cy = filteredReferenceImage.Size.Height / 2;

            List<double> list1 = new List<double>();
            List<double> list2 = new List<double>();

            SizeF scaledShift = new SizeF(shift.Width / factor, shift.Height / factor);

            using (var reader1 = filteredReferenceImage.GetReadAccess<ushort>())
            using (var reader2 = filteredTransformedImage.GetReadAccess<ushort>())
            {
                for (int y = 0; y < filteredReferenceImage.Size.Height; y++)
                {
                    int yy = y - cy;
                    double yyss = sin * yy;
                    double yycs = cos * yy;
                    for (int x = 0; x < filteredReferenceImage.Size.Width; x++)
                    {
                        int xx = x - cx;
                        double xxcs = cos * xx - yyss;
                        double xxsn = sin * xx + yycs;

                        xxcs += cx + scaledShift.Width;
                        xxsn += cy + scaledShift.Height;

                        int x1 = (int)(xxcs + 0.5);
                        int y1 = (int)(xxsn + 0.5);

                        if (x1 < 0 || y1 < 0 || x1 >= filteredTransformedImage.Size.Width || y1 >= filteredTransformedImage.Size.Height)
                        {
                            continue;
                        }

                        list1.Add(reader1[y, x]);
                        list2.Add(reader2[y1, x1]);
                    }
                }
            }

            filteredReferenceImage.Dispose();
            filteredTransformedImage.Dispose();

            //now we need to calculate NCC
            double num = 0, den1 = 0, den2 = 0;

            // Pearson correlation of the paired samples, ranging from -1 to 1. If every pair was
            // dropped, Average throws InvalidOperationException on the empty lists.
            double avg1 = list1.Average(), avg2 = list2.Average();

            for (int i = 0; i < list1.Count; i++)
            {
                double d1 = list1[i] - avg1, d2 = list2[i] - avg2;

                num += d1 * d2;
                den1 += d1 * d1;
                den2 += d2 * d2;
            }

            double den = Math.Sqrt(den1 * den2);
            // A flat image has zero variance, so 0 is returned instead of dividing by zero.
            if (den == 0)
            {
                return 0;
            }

            return num / den;
        }
    }
}
