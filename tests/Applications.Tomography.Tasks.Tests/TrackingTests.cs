/*
 * Tests the activity that refines batch tracking by image shift, on the offline instrument. The
 * test acquires a reference image, stores it as the batch tracking image, runs the activity around
 * a new acquisition and reads the measured shift from the low-dose server. The expected shift is
 * the change in position of the offline camera's square between the two images, in pixels times
 * the pixel size, within 6 pixels. The test also checks that the projection image shift equals the
 * measured shift and that the batch's refine correction is its negation. The assembly attribute
 * turns off parallel runs for every test in this assembly.
 */
using System;
using System.Linq;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.AutoTracking;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using Xunit;

// The activities share the instrument that OmpFactory holds.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Applications.Tomography.Tasks.Tests
{
    public class TrackingTests
    {
        [Fact]
        public void Tracking_measures_the_shift_of_an_offline_camera_image_against_the_tracking_image_and_applies_it_by_image_shift()
        {
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                provider.CreateInstrument();
                // The batch has no positions; the activity needs only the tracking image set just
                // below.
                var batch = new BatchParameters(new IBatchPosition[0]);
                var reference = new AcquireImageTask();
                reference.Execute();
                batch.TrackingImage.SetData(reference.Result, "tracking");
                var lowDose = new LowDoseServer();
                var builder = new RefineBatchTrackingUsingImageShiftActivityBuilder
                {
                    TomoActivityData = new TomoActivityData { BatchParameters = batch },
                    TomoActivityServices = new TomoActivityServices { LowDoseServer = lowDose, StatusUpdateService = new StatusUpdateService() }
                };

                // BuildTask is called first so the test keeps the acquisition task and can read
                // its image after BuildActivity's activity has run.
                var acquisition = (IAcquireImageTask)builder.BuildTask();
                builder.BuildActivity(acquisition).Execute();

                // The offline camera draws its square at a random offset: the shift is the offset's change.
                var pixelSize = (double)acquisition.Result.SpatialScale.Value.PixelSize.X;
                // Example: with left edges at pixel 112 and 100 and a pixel size of 1e-9 m, the
                // expected X shift is 12·1e-9 = 1.2e-8 m.
                var expectedX = (LeftEdge(acquisition.Result, true) - LeftEdge(reference.Result, true)) * pixelSize;
                var expectedY = (LeftEdge(acquisition.Result, false) - LeftEdge(reference.Result, false)) * pixelSize;
                var shift = lowDose.GetReferenceImageShift();
                // LeftEdge is exact only to a few pixels, so a difference of up to 6 pixel sizes
                // either way is accepted.
                Assert.InRange(shift.Width - expectedX, -6 * pixelSize, 6 * pixelSize);
                Assert.InRange(shift.Height - expectedY, -6 * pixelSize, 6 * pixelSize);
                // The measured width must equal the image shift now set on the projection optics,
                // to 9 decimal places.
                Assert.Equal(shift.Width, OmpFactory.Instrument.Column.Optics.Projection.ImageShift.Width, 9);
                Assert.Equal(-shift.Width, batch.RefineCorrectionImageShift.X, 12);
            }
        }

        /// <summary>
        /// Finds the first edge of the bright square along the middle row (alongX) or middle
        /// column. The threshold lies a quarter of the way from the line's minimum to its maximum;
        /// for example, min 0 and max 100 give 25. The result is the first index that starts a run
        /// of 8 values above the threshold, which skips single bright pixels. If no such run
        /// exists, First throws InvalidOperationException.
        /// </summary>
        private static int LeftEdge(MicroscopeImage image, bool alongX)
        {
            var size = image.RawImage.Size;
            var length = alongX ? size.Width : size.Height;
            using (var read = image.RawImage.GetReadAccess<double>())
            {
                // The read access is indexed [row, column], so the X line fixes the row at half
                // the height and the Y line fixes the column at half the width.
                var line = Enumerable.Range(0, length).Select(i => alongX ? read[size.Height / 2, i] : read[i, size.Width / 2]).ToArray();
                var threshold = line.Min() + (line.Max() - line.Min()) / 4;
                // Start indices run from 0 to length − 9, so each candidate run of 8 lies within
                // the line.
                return Enumerable.Range(0, length - 8).First(i => line.Skip(i).Take(8).All(v => v > threshold));
            }
        }
    }
}
