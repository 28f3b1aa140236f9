/*
 * Measures image shift and rotation on the synthetic pair from ShiftedPair: two 128 x 128 crops of
 * one seeded field of Gaussian blobs, the second offset by (Dx, Dy).
 * NormalizedCrossCorrelationCalculator is probed directly, CalculateImageTransformationTask turns
 * the measured pixel shift into metres through the Calibration mock, and MeasureTransformationTask
 * is run alone for rotation.
 */
using System;
using System.Drawing;
using Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Moq;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.Imaging;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Tests
{
    public class AlignmentTests
    {
        /// <summary>
        /// The two axes differ in size and sign, so a swapped or negated shift cannot pass the
        /// assertions.
        /// </summary>
        private const int Dx = 6, Dy = -4;

        /// <summary>
        /// Two 128 x 128 views of one field of soft blobs; the second shows the field moved by (Dx, Dy).
        /// </summary>
        private static (RawImage Reference, RawImage Moved) ShiftedPair()
        {
            // A fixed seed makes the blob field, and so every expected value, the same on each
            // run.
            var random = new Random(7);
            var blobs = new (double X, double Y, double Amplitude)[120];
            for (int i = 0; i < blobs.Length; i++)
            {
                // Blobs lie in a 180 x 180 field, which covers both views: the moved one spans
                // 14..141 across and 24..151 down.
                blobs[i] = (random.NextDouble() * 180, random.NextDouble() * 180, 2000 + random.NextDouble() * 8000);
            }

            RawImage View(int left, int top)
            {
                var image = new RawImage(new Size(128, 128), RawImage.Encoding.INTENSITY, 16, RawImage.Access.All);
                using (var writer = image.GetWriteAccess<ushort>())
                {
                    for (int y = 0; y < 128; y++)
                    {
                        for (int x = 0; x < 128; x++)
                        {
                            double value = 1000;
                            foreach (var b in blobs)
                            {
                                double dx = x + left - b.X, dy = y + top - b.Y;
                                // exp(-r²/18) is a Gaussian with sigma 3 pixels, since 2 x 3² =
                                // 18.
                                value += b.Amplitude * Math.Exp(-(dx * dx + dy * dy) / 18);
                            }

                            // Clamped before the cast so a pile of overlapping blobs saturates at
                            // 65535 instead of wrapping.
                            writer[y, x] = (ushort)Math.Min(value, 65535);
                        }
                    }
                }

                return image;
            }

            // Worked: the moved view starts at (14, 24), so a field point shown at (x, y) in the
            // reference appears at (x + 6, y - 4) in the moved view, a shift of (Dx, Dy).
            return (View(20, 20), View(20 - Dx, 20 - Dy));
        }

        [Fact]
        public void The_normalized_cross_correlation_peaks_at_the_shift_between_the_images()
        {
            var (reference, moved) = ShiftedPair();
            var calculator = new NormalizedCrossCorrelationCalculator();

            var atShift = calculator.CalculateCorrelationConfidence(reference, moved, 0, new SizeF(Dx, Dy));

            Assert.True(atShift > 0.95, $"correlation {atShift}");
            // The scores at zero shift and at the opposite shift must both fall at least 0.2 below
            // the true one, so the peak sits at (Dx, Dy).
            Assert.True(atShift > calculator.CalculateCorrelationConfidence(reference, moved, 0, SizeF.Empty) + 0.2);
            Assert.True(atShift > calculator.CalculateCorrelationConfidence(reference, moved, 0, new SizeF(-Dx, -Dy)) + 0.2);
            // Images of different sizes, here 128 and 64 pixels, are rejected rather than
            // compared.
            Assert.Throws<InvalidOperationException>(() => calculator.CalculateCorrelationConfidence(reference, new RawImage(new Size(64, 64), RawImage.Encoding.INTENSITY, 16, RawImage.Access.All), 0, SizeF.Empty));
        }

        [Fact]
        public void The_alignment_turns_the_measured_image_shift_into_a_reliable_transformation_in_metres()
        {
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                provider.CreateInstrument();
                var (reference, moved) = ShiftedPair();
                // With the Calibration mock, pixel vectors become metres by a factor of PixelSize.
                var calibrationService = Mock.Of<ICalibrationService>(s => s.BasicCalibration == Calibration.Basic());
                var task = new CalculateImageTransformationTask(new MeasureTransformationTask(new ConfigHelper()), calibrationService, new MicroscopeImagingContextProxy())
                {
                    ReferenceImage = new MicroscopeImage(reference),
                    TransformedImage = new MicroscopeImage(moved),
                    Optics = new Optics(),
                    Acquisition = new Acquisition { Camera = new Camera { Name = "BM-Ceta", Binning = new Point(1, 1) } }
                };

                task.Execute();

                Assert.True(task.IsReliable);
                Assert.Equal(0, task.AtlasTransformation.Rotation, 2);
                // Within a pixel: the peak is located on images binned by two, to a fraction of a pixel.
                Assert.InRange(task.AtlasTransformation.Translation.Width / Calibration.PixelSize, Dx - 1, Dx + 1);
                // Dy of -4 pixels corresponds to -4 x 1e-7 = -4e-7 m.
                Assert.InRange(task.AtlasTransformation.Translation.Height / Calibration.PixelSize, Dy - 1, Dy + 1);

                // An empty image as the second input makes Execute fail with TaskFailedException.
                task.TransformedImage = new MicroscopeImage();
                Assert.Throws<TaskFailedException>(() => task.Execute());
            }
        }

        [Fact]
        public void A_rotation_found_on_the_last_row_of_the_allowed_range_is_measured()
        {
            var (reference, moved) = ShiftedPair();
            // One degree each way: the 128 pixel images give two angle rows, the unrotated one last.
            var task = new MeasureTransformationTask(new ConfigHelper()) { ReferenceImage = reference, RotatedImage = moved, MaximumAllowedRotation = 1, SkipShiftMeasurement = true };

            task.Execute();

            // The pair differs only by translation, so the rotation found must be zero within
            // 0.02.
            Assert.InRange(task.Rotation, -0.02, 0.02);
        }
    }
}
