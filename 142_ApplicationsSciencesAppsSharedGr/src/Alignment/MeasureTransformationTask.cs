/*
 * Estimates the rotation and translation between two same-sized 16-bit intensity images. Execute
 * validates the inputs, reads settings, then runs the whole pipeline inside one RIPL instance held
 * in Ripl. Both images are optionally Gauss-filtered and edge-tapered. The rotation comes from
 * phase-correlating polar resamplings of their centred FFT magnitudes, which do not change under
 * translation. Unless SkipShiftMeasurement is set, the images are then binned by 2 and centred in
 * padded canvases. The reference is rotated by the found angle and phase-correlated with the other
 * image, and NormalizedCrossCorrelationCalculator scores each correlation peak on the unfiltered
 * binned inputs. The best peak sets Shift and Confidence, and intermediate images are written as
 * MRC files when diagnostic saving is configured.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment;
using Applications.SciencesAppsShared.Tasks.Helpers;
using Applications.SciencesAppsShared.Types.Extensions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Rendario.Imaging;
using Rendario.Imaging.IO;
using Rendario.Imaging.Math;
using Rendario.SharedObjects;
using Rendario.Types;
using JalsaFen.Core.Utilities.Extensions;
using static Rendario.Imaging.RIPL;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    public class MeasureTransformationTask : IMeasureTransformationTask
    {
        /// <summary>
        /// Prefix of the per-run diagnostic directory name, which GetDiagnosticConfiguration
        /// completes with a second-resolution timestamp.
        /// </summary>
        private const string AtlasAlignment = "AtlasAlignment_";

        private readonly IConfigHelper _configHelper;

        /// <summary>
        /// Largest rotation in degrees that GetRotation searches on either side of zero. The
        /// default 45 limits the search to the rows covering 45 to 135 of the 180 degrees in the
        /// polar range. The row window stays inside the correlation image for values up to 90.
        /// </summary>
        public double MaximumAllowedRotation { get; set; } = 45;

        public MeasureTransformationTask(IConfigHelper configHelper)
        {
            // A null helper is rejected at construction, so the settings reads at the start of
            // each Execute always have a helper to call.
            _configHelper = configHelper ?? throw (new ArgumentNullException("configHelper"));
        }

        public RawImage ReferenceImage { get; set; }
        public RawImage RotatedImage { get; set; }

        public bool SkipShiftMeasurement { get; set; }

        /// <summary>
        /// Rotation is in radians, as converted at the end of GetRotation. Shift is in pixels of
        /// the full-resolution input, because the binned shift is multiplied back by 2.
        /// </summary>
        public double Rotation { get; private set; }
        public SizeF Shift { get; private set; }
        public double Confidence { get; private set; }

        /// <summary>
        /// Valid only during Execute, where a using block creates and disposes it. CalculateFFT,
        /// PhaseCorrelate, CopyImage and the peak search all call it and must run inside that
        /// block.
        /// </summary>
        private RIPL Ripl { get; set; }

        private bool SaveDiagnosticData { get; set; }

        private string DiagnosticDataFilePath { get; set; }

        /// <summary>
        /// Both filter flags are refreshed from app settings at the start of every Execute.
        /// </summary>
        private bool DisableGaussFilterForAtlasAlignment { get; set; }

        private bool DisableTukeyFilterForAtlasAlignment { get; set; }

        public void Execute()
        {
            //reset class members
            Confidence = 0;

            // Inputs must be non-null, equal in size, 16 bits and INTENSITY-encoded. Any violation
            // ends the task with TaskFailedException before settings are read or images are
            // created.
            if (ReferenceImage == null || RotatedImage == null)
            {
                throw new TaskFailedException("Invalid image input");
            }

            if (ReferenceImage.Size != RotatedImage.Size)
            {
                throw new TaskFailedException("Image size mismatch");
            }

            // The 16-bit requirement matters downstream: ApplyTukeyFilter writes through a ushort
            // accessor and CopyImage allocates 16-bit buffers.
            if (ReferenceImage.Descriptor.Bits != 16 || RotatedImage.Descriptor.Bits != 16)
            {
                throw new TaskFailedException("Image bits incorrect");
            }

            if (ReferenceImage.Descriptor.Encoding != RawImage.Encoding.INTENSITY || RotatedImage.Descriptor.Encoding != RawImage.Encoding.INTENSITY)
            {
                throw new TaskFailedException("Image encoding incorrect");
            }

            // Must precede the using block. It decides whether the filters run, decides whether
            // StoreIntermediateImage writes anything, and creates the timestamped output
            // directory.
            GetDiagnosticConfiguration();
            // Every image created below lives in a nested using block, so each one is disposed
            // before Ripl itself.
            using (Ripl = new RIPL())
            {
                // With the Gauss filter disabled, these variables are copies of the input images,
                // so the Tukey filter below and the using block leave the inputs untouched.
                using (RawImage referenceFiltered = DisableGaussFilterForAtlasAlignment ? CopyImage(ReferenceImage) : Ripl.Filters.Gauss(ReferenceImage, 2))
                using (RawImage rotatedFiltered = DisableGaussFilterForAtlasAlignment ? CopyImage(RotatedImage) : Ripl.Filters.Gauss(RotatedImage, 2))
                {
                    // The unfiltered inputs are stored here. The filtered versions are stored only
                    // after tapering, so the saved files show exactly what enters the FFT.
                    StoreIntermediateImage(ReferenceImage, "ReferenceImage");
                    StoreIntermediateImage(RotatedImage, "RotatedImage");

                    // The taper writes into the filtered images in place, which is why they are
                    // always separate buffers from the inputs. It brings the borders smoothly to
                    // zero before the FFT, so the hard image edges do not dominate the spectrum.
                    if (!DisableTukeyFilterForAtlasAlignment)
                    {
                        ApplyTukeyFilter(referenceFiltered);
                        ApplyTukeyFilter(rotatedFiltered);
                    }
                    StoreIntermediateImage(referenceFiltered, "filteredReference");
                    StoreIntermediateImage(rotatedFiltered, "filteredRotated");

                    //calculate rotation
                    using (RawImage fftReference = CalculateFFT(referenceFiltered, modulus: true, shuffleQuads: true))
                    using (RawImage fftRotated = CalculateFFT(rotatedFiltered, modulus: true, shuffleQuads: true))
                    using (RawImage polarTransformReference = CalculateFilteredPolarTransform(fftReference))
                    using (RawImage polarTransformRotated = CalculateFilteredPolarTransform(fftRotated))
                    using (RawImage phaseCorrelationForRotation = PhaseCorrelate(polarTransformReference, polarTransformRotated))
                    {
                        StoreIntermediateImage(phaseCorrelationForRotation, "phaseCorrelationForRotation");
                        // FFT magnitudes ignore translation and rotate together with the image.
                        // After polar resampling, a rotation therefore becomes a shift along the
                        // angle rows, and phase correlation turns that shift into a peak that
                        // GetRotation locates.
                        Rotation = GetRotation(phaseCorrelationForRotation);
                    }

                    //calculate shift
                    if (SkipShiftMeasurement)
                    {
                        // Only Rotation is refreshed on this path. Shift keeps its previous value
                        // and Confidence stays at the zero set at the start.
                        return;
                    }

                    // Rounds the size down to even. For 1024 x 1024, the binned 512 x 512 images
                    // are pasted at (256, 256) into 1024 x 1024 canvases, leaving a margin around
                    // them. The margin keeps the circular phase correlation from wrapping image
                    // content around the edges.
                    Size binnedSize = new Size(referenceFiltered.Size.Width / 2 * 2, referenceFiltered.Size.Height / 2 * 2);
                    Point boundaryPadding = new Point(binnedSize.Width / 4, binnedSize.Height / 4);

                    // Binning by 2 reduces the translation search to half resolution. The
                    // binFactor passed below undoes this when the shift is returned.
                    using (RawImage binnedReference = Ripl.Geometric.Rebin(referenceFiltered, 2))
                    using (RawImage binnedRotated = Ripl.Geometric.Rebin(rotatedFiltered, 2))
                    using (RawImage referenceWithPadding = new RawImage(binnedSize, RawImage.Encoding.INTENSITY, 16, RawImage.Access.RWABLE))
                    using (RawImage rotatedWithPadding = new RawImage(binnedSize, RawImage.Encoding.INTENSITY, 16, RawImage.Access.RWABLE))
                    {
                        Ripl.Conversions.Paste(referenceWithPadding, binnedReference, boundaryPadding);
                        Ripl.Conversions.Paste(rotatedWithPadding, binnedRotated, boundaryPadding);

                        // Only the reference canvas is rotated, by the measured angle, so what
                        // remains between the two canvases is a translation that this phase
                        // correlation measures.
                        using (RawImage rotatedBackWithPadding = Ripl.Geometric.Rotate(referenceWithPadding, Rotation))
                        using (RawImage phaseCorrelationForTranslation = PhaseCorrelate(rotatedBackWithPadding, rotatedWithPadding))
                        using (RawImage referenceFilteredOriginal = Ripl.Geometric.Rebin(ReferenceImage, 2))
                        using (RawImage rotatedFilteredOriginal = Ripl.Geometric.Rebin(RotatedImage, 2))
                        {
                            // Peaks are found on the filtered correlation, but each one is scored
                            // on the unfiltered inputs binned by 2, which matches the canvas
                            // scale. The factor 2 scales the chosen shift back to full resolution.
                            StoreIntermediateImage(phaseCorrelationForTranslation, "phaseCorrelationForTranslation");
                            (Shift, Confidence) = GetBestPhaseCorrelationPeakForShift(phaseCorrelationForTranslation, referenceFilteredOriginal, rotatedFilteredOriginal, 2);
                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scores each local maximum of the translation correlation and keeps the one whose shift
        /// gives the highest normalized cross-correlation between image1 and image2 under Rotation.
        /// Because bestCorrelation starts at 0, a peak is kept only for a strictly positive score;
        /// if none scores above 0, the result is (SizeF.Empty, 0). Peaks are sorted by height and
        /// replaced only by a strictly better score, so on equal scores the taller peak wins.
        /// </summary>
        private (SizeF Shift, double Confidence) GetBestPhaseCorrelationPeakForShift(RawImage phaseCorrelationImage, RawImage image1, RawImage image2, int binFactor)
        {
            Peak[] phaseCorrelationPeaks = Ripl.Statistics.FindLocalMaxima(phaseCorrelationImage, 3).OrderByDescending(x => x.Value).ToArray();

            var normalizedCrossCorrelationCalculator = new NormalizedCrossCorrelationCalculator();

            SizeF bestShift = SizeF.Empty;
            double bestCorrelation = 0;
            foreach (Peak peak in phaseCorrelationPeaks)
            {
                // Refines the rounded peak position to a sub-pixel centroid over its 5 x 5
                // neighbourhood.
                PointF centroid = GetCentroid(phaseCorrelationImage, new Point((int)(peak.Position.X + 0.5), (int)(peak.Position.Y + 0.5)), 2);

                // After ShuffleQuads, zero displacement sits at the image centre, so the offset
                // from the centre is the shift. For example, a centroid at x = 520.3 in a
                // 1024-wide image gives 8.3.
                SizeF shift = new SizeF(centroid.X - phaseCorrelationImage.Size.Width / 2, centroid.Y - phaseCorrelationImage.Size.Height / 2);

                // The scorer and the result both use the negated offset. For example, (8.3, -4)
                // becomes (-8.3, 4), which binFactor 2 turns into (-16.6, 8).
                SizeF negativaShift = new SizeF(-shift.Width, -shift.Height);

                var correlation = normalizedCrossCorrelationCalculator.CalculateCorrelationConfidence(image1, image2, Rotation, negativaShift);

                if (correlation > bestCorrelation)
                {
                    bestCorrelation = correlation;
                    bestShift = new SizeF(negativaShift.Width * binFactor, negativaShift.Height * binFactor);
                }
            }

            return (bestShift, bestCorrelation);
        }

        /// <summary>
        /// Resamples the centred spectrum on a polar grid. Each output row is an angle and each
        /// column a radius from minSize/32 to minSize/2, weighted by a taper that suppresses
        /// frequencies near the centre. Only 0 to 180 degrees are sampled, because the modulus of a
        /// real image's spectrum is point-symmetric. For 1024 x 1024, radii 32 to 511 give 480
        /// columns, and 4096 angle steps halve to 2048 rows of 180/2048 degrees each.
        /// </summary>
        protected virtual RawImage CalculateFilteredPolarTransform(RawImage image)
        {

            int width = image.Size.Width;
            int height = image.Size.Height;

            int minSize = Math.Min(width, height);

            int nrOfAngleSamples = minSize * 4;

            int maxRadius = minSize / 2;
            int minRadius = minSize / 32;

            // Keeps the radial sample count even. For 1000 x 800, maxRadius 400 and minRadius 25
            // give 375, so minRadius becomes 26 and 374 columns remain.
            if ((maxRadius - minRadius) % 2 != 0)
            {
                minRadius++;
            }

            int nrOfRadiusSamples = maxRadius - minRadius;

            int nrOfAngleSamplesHalf = nrOfAngleSamples / 2;

            RawImage polar = new RawImage(new Size(nrOfRadiusSamples, nrOfAngleSamplesHalf), RawImage.Encoding.FLOAT, 32, RawImage.Access.WRITEABLE);

            int cx = width / 2;
            int cy = height / 2;

            // Stretches x offsets by width/height so that the sampled ring reaches the wider axis
            // of a non-square spectrum proportionally. With width at least height, the x extent
            // reaches width/2.
            double correctionFactor = (double)width / (double)height;

            using (var reader = image.GetReadAccess<float>())
            using (var writer = polar.GetWriteAccess<float>())
            {
                // Each iteration writes only its own row, so the angles can be filled in parallel.
                Parallel.For(0, nrOfAngleSamplesHalf, (y) =>
                {
                    double angle = y * 2 * Math.PI / nrOfAngleSamples;

                    for (int x = minRadius; x < maxRadius; x++)
                    {
                        double dx = x * Math.Cos(angle); // X coordinate in real image
                        double dy = x * Math.Sin(angle); // Y coordinate in real image

                        //wide correction factor
                        dx *= correctionFactor;

                        // dFx and dFy run from 1 at the centre toward 0 at the spectrum edges.
                        // With p = dFx * dFy, the weight (1 - p)(2 - p) is 0 at the centre and 2
                        // where p is 0; for example, p = 0.5 gives 0.75.
                        double dFx = Math.Cos(dx * Math.PI / width);
                        double dFy = Math.Cos(dy * Math.PI / height);

                        //filtering with Planck generalized taper window
                        float filteredCoefficient = (float)((1 - dFx * dFy) * (2 - dFx * dFy));

                        // The column index is offset by minRadius, so column 0 holds the innermost
                        // sampled radius. Samples whose bilinear neighbourhood leaves the image
                        // contribute 0.
                        writer[y, x - minRadius] = filteredCoefficient * GetInterpolatedPixelValue(dx + cx, dy + cy, width, height, reader);
                    }
                });

                return polar;
            }
        }

        /// <summary>
        /// Converts to 32-bit float, transforms, and expands the half-complex result to full size.
        /// It then optionally takes the modulus and moves the zero frequency to the centre. Each
        /// step replaces fft with its result, and the caller owns the returned image, which every
        /// call site here disposes with using.
        /// </summary>
        private RawImage CalculateFFT(RawImage image, bool modulus, bool shuffleQuads)
        {
            RawImage fft = Ripl.Conversions.Cast(image, 32, RawImage.Encoding.FLOAT);
            fft = fft.CallAndDispose(img => Ripl.Transforms.RawFFT(img));
            fft = fft.CallAndDispose(Ripl.Fourier.ExpandHalfComplex);

            if (modulus)
            {
                fft = fft.CallAndDispose(Ripl.Complex.Modulus);
            }

            if (shuffleQuads)
            {
                fft = fft.CallAndDispose(Ripl.Transforms.ShuffleQuads);
            }
            return fft;
        }

        /// <summary>
        /// Tapers the outer band of width T = 0.25 * minSize in place with a raised cosine. A pixel
        /// whose distance d to the nearest edge is below T is scaled by 0.5 + 0.5 cos(pi (T - d) /
        /// T). For 1024 x 1024, T = 256: edge pixels become 0, pixels 128 in are halved, and pixels
        /// 256 or more in are unchanged.
        /// </summary>
        private void ApplyTukeyFilter(RawImage image)
        {
            int width = image.Size.Width;
            int height = image.Size.Height;

            int minSize = Math.Min(width, height);

            double distanceThreshold = 0.25 * minSize;

            using (var writer = image.GetWriteAccess<ushort>())
            {
                Parallel.For(0, height, (y) =>
                {
                    int distanceY = Math.Min(height - y, y);

                    for (int x = 0; x < width; x++)
                    {
                        int distanceX = Math.Min(width - x, x);

                        int distance = Math.Min(distanceX, distanceY);

                        if (distance < distanceThreshold)
                        {
                            float factor = 0.5f + 0.5f * (float)Math.Cos(Math.PI * (distanceThreshold - distance) / distanceThreshold);

                            // Adding 0.5 before the cast rounds to the nearest integer. The factor
                            // is below 1 here, so the result stays within ushort range.
                            writer[y, x] = (ushort)((writer[y, x] * factor) + 0.5);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Pastes the source at the origin into a new RWABLE 16-bit INTENSITY buffer of equal size,
        /// which ApplyTukeyFilter can then write through its ushort accessor.
        /// </summary>
        private RawImage CopyImage(RawImage image)
        {
            RawImage copy = new RawImage(image.Size, RawImage.Encoding.INTENSITY, 16, RawImage.Access.RWABLE);
            Ripl.Conversions.Paste(copy, image, new Point(0, 0));
            return copy;
        }

        /// <summary>
        /// Bilinear sampling at (x, y): it interpolates along x on the floor and ceiling rows, then
        /// along y. It returns 0 if any of the four neighbours lies outside the image, so points on
        /// the last row or column also give 0. For example, x = 10.25 between row values 4 and 8
        /// gives 5.
        /// </summary>
        private float GetInterpolatedPixelValue(double x, double y, int width, int height, RawImage.ReadAccessor<float> reader)
        {
            int fltrX = (int)Math.Floor(x);
            int fltrY = (int)Math.Floor(y);

            int cilrX = fltrX + 1;
            int cilrY = fltrY + 1;

            if (fltrX < 0 || cilrX >= width || fltrY < 0 || cilrY >= height)
            {
                return 0;
            }

            Func<double, double, double, double> Interpolate = (start, end, position) => start + (end - start) * position;

            float pixelFltrFltr = reader[fltrY, fltrX];
            float pixelCilrFltr = reader[fltrY, cilrX];
            float pixelFltrCilr = reader[cilrY, fltrX];
            float pixelCilrCilr = reader[cilrY, cilrX];

            return (float)Interpolate(
                Interpolate(pixelFltrFltr, pixelCilrFltr, x - fltrX),
                Interpolate(pixelFltrCilr, pixelCilrCilr, x - fltrX),
                y - fltrY
            );
        }

        /// <summary>
        /// Builds the normalised cross-power spectrum F1 * conj(F2), divides each coefficient by
        /// its magnitude so only phase remains, and inverse-transforms it. Taking the modulus and
        /// shuffling quadrants puts a zero shift at the image centre. Both inputs must have the
        /// same size, since the loop indexes both spectra by rawImage1's size.
        /// </summary>
        private RawImage PhaseCorrelate(RawImage rawImage1, RawImage rawImage2)
        {
            RawImage crossCorrelation = new RawImage(rawImage1.Size, RawImage.Encoding.COMPLEX_PAIR, 64, RawImage.Access.WRITEABLE);
            using (RawImage fftImage1 = CalculateFFT(rawImage1, modulus: false, shuffleQuads: false))
            using (RawImage fftImage2 = CalculateFFT(rawImage2, modulus: false, shuffleQuads: false))

            using (var reader1 = fftImage1.GetReadAccess<ComplexFloat>())
            using (var reader2 = fftImage2.GetReadAccess<ComplexFloat>())
            using (var writer = crossCorrelation.GetWriteAccess<ComplexFloat>())
            {
                Parallel.For(0, rawImage1.Size.Height, (y) =>
                {
                    int x = 0;
                    while (x < rawImage1.Size.Width)
                    {
                        ComplexFloat fftACoefficient = reader2[y, x];
                        // Negating the imaginary part forms the complex conjugate of the second
                        // spectrum.
                        fftACoefficient.Imaginary = -fftACoefficient.Imaginary;

                        ComplexFloat coefficient = reader1[y, x] * fftACoefficient;

                        float mag = (float)Math.Sqrt(coefficient.Real * coefficient.Real + coefficient.Imaginary * coefficient.Imaginary);

                        // Zero-magnitude coefficients are written as zero instead of being
                        // divided, which would give NaN.
                        if (mag != 0)
                        {
                            coefficient.Real /= mag;
                            coefficient.Imaginary /= mag;
                        }
                        writer[y, x] = coefficient;

                        x++;
                    }
                });
            }

            // crossCorrelation was created outside the using block, so it is disposed by hand. The
            // caller owns the returned image.
            RawImage correlationImage = Ripl.Transforms.IFFT(crossCorrelation);
            crossCorrelation.Dispose();

            correlationImage = correlationImage.CallAndDispose(Ripl.Complex.Modulus);

            return correlationImage.CallAndDispose(Ripl.Transforms.ShuffleQuads);
        }

        /// <summary>
        /// Rows of the correlation image are angle offsets over 180 degrees, with zero at row
        /// Height/2. The search covers the rows between -MaximumAllowedRotation and
        /// +MaximumAllowedRotation. Each row is summed over the three centre columns (avg = 1 on
        /// each side), which correspond to zero radial offset. For Height 2048 and 45 degrees, rows
        /// 512 to 1535 are searched.
        /// </summary>
        private double GetRotation(RawImage phaseCorrelation)
        {
            int avg = 1;
            int minAngle = (int)((phaseCorrelation.Size.Height * (90 - MaximumAllowedRotation) / 180) + .5);
            int maxAngle = (int)((phaseCorrelation.Size.Height * (90 + MaximumAllowedRotation) / 180) + .5);

            double[] lineSums = new double[maxAngle - minAngle];
            using (var reader = phaseCorrelation.GetReadAccess<float>())
            {
                for (int y = minAngle; y < maxAngle; y++)
                {
                    for (int x = phaseCorrelation.Size.Width / 2 - avg; x <= phaseCorrelation.Size.Width / 2 + avg; x++)
                    {
                        lineSums[y - minAngle] += reader[y, x];
                    }
                }
            }

            // The peak row is refined to a sub-row value by a sum-weighted mean of it and its
            // neighbours, clipped at the ends of lineSums. Adding minAngle turns the index back
            // into a row.
            double maxValue = lineSums.Max();
            int maxIndex = lineSums.IndexOf(maxValue);
            //weighted average
            double weightedSum = 0;
            double count = 0;
            for (int i = Math.Max(maxIndex - 1, 0); i <= Math.Min(maxIndex + 1, lineSums.Length - 1); i++)
            {
                weightedSum += lineSums[i] * i;
                count += lineSums[i];
            }
            weightedSum /= count;
            weightedSum += minAngle;

            // Each row spans 180/Height degrees. For example, Height 2048 and a refined row of
            // 1034 give (1034 - 1024) * 180 / 2048 = 0.88 degrees, which is returned in radians.
            double orientation = 180d / phaseCorrelation.Size.Height;

            double rotationDegree = orientation * (weightedSum - phaseCorrelation.Size.Height / 2d);

            return rotationDegree.ToRadians();
        }

        /// <summary>
        /// Returns the value-weighted mean position over the (2 * radius + 1) square around
        /// position. If any part of that square falls outside the image, position is returned
        /// unrefined.
        /// </summary>
        private PointF GetCentroid(RawImage image, Point position, int radius)
        {
            var neighbourhood = new System.Collections.Generic.List<Tuple<PointF, float>>();

            using (var reader = image.GetReadAccess<float>())
            {
                //Get neighbourhood
                for (int y = -radius; y <= radius; y++)
                {
                    for (int x = -radius; x <= radius; x++)
                    {
                        int newX = x + position.X;
                        int newY = y + position.Y;
                        if (newX < 0 || newY < 0 || newX >= image.Size.Width || newY >= image.Size.Height) //skip edges
                        {
                            return new PointF(position.X, position.Y);
                        }

                        float v = reader[newY, newX];
                        neighbourhood.Add(new Tuple<PointF, float>(new PointF(newX, newY), v));
                    }
                }
            }

            float xCentroid = neighbourhood.Select(x => x.Item1.X * x.Item2).Sum();
            float yCentroid = neighbourhood.Select(x => x.Item1.Y * x.Item2).Sum();
            xCentroid /= neighbourhood.Select(x => x.Item2).Sum();
            yCentroid /= neighbourhood.Select(x => x.Item2).Sum();
            return new PointF(xCentroid, yCentroid);
        }
        /// <summary>
        /// Re-reads all settings on every run. DiagnosticDataFilePath is taken fresh from settings
        /// before the timestamped folder is appended, so repeated runs do not nest folders. The ==
        /// true comparisons disable a filter only when its setting reads exactly true.
        /// </summary>
        private void GetDiagnosticConfiguration()
        {
            SaveDiagnosticData = _configHelper.ShouldSaveDiagnosticData();
            DiagnosticDataFilePath = _configHelper.GetStringFromAppSettings("SaveDiagnosticDataSettingsDirectory");
            DisableGaussFilterForAtlasAlignment = _configHelper.GetBoolFromAppSettings("DisableGaussFilterForAtlasAlignment") == true;
            DisableTukeyFilterForAtlasAlignment = _configHelper.GetBoolFromAppSettings("DisableTukeyFilterForAtlasAlignment") == true;

            string atlasAlignmentDirectory = AtlasAlignment + DateTime.Now.ToString("yyyyMMddHHmmss");

            // The directory is created only when saving is on. A failure becomes a
            // TaskFailedException carrying the original message.
            if (!SaveDiagnosticData)
            {
                return;
            }
            try
            {
                DiagnosticDataFilePath = Path.Combine(DiagnosticDataFilePath, atlasAlignmentDirectory);
                Directory.CreateDirectory(DiagnosticDataFilePath);
            }
            catch (Exception ex)
            {
                throw new TaskFailedException($"Directory for diagnostic intermediate images could not be created. {ex.Message}");
            }
        }

        /// <summary>
        /// Does nothing unless diagnostics are on. Otherwise it writes the image as an MRC file,
        /// named by the label and a second-resolution timestamp, inside the run folder.
        /// </summary>
        private void StoreIntermediateImage(RawImage rawImage, string name)
        {
            if (!SaveDiagnosticData)
            {
                return;
            }
            var microscopeImage = new MicroscopeImage(rawImage);
            string fileName = $"{name}_{DateTime.Now.ToString("yyyyMMddHHmmss")}.mrc";
            string diagnosticImageFilePath = Path.Combine(DiagnosticDataFilePath, fileName);
            using (MrcFileWriter mrcFileWriter = MrcFileWriter.CreateForNew(diagnosticImageFilePath, 1))
            {
                mrcFileWriter.Write(microscopeImage.RawImage);
            }
        }
    }
}
