// Added: the tracking activity that TrackingUsingShiftSetterActivityBuilderBase builds, written from its builders, the
// rebinned images of AutoTrackingRebinResult and the batch parameters that the refinement reads back: it acquires an
// image, measures how far it lies shifted against the batch position's tracking image and moves the reference position
// by that shift through its shift setter. The correction that the refinement adds to the stage position is the opposite
// of the shift, as the stage setter moves.
using System;
using System.ComponentModel;
using Applications.Tomography.BusinessLogic.ShiftSetter;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Drawing;
using Rendario.ImageProcessing;
using Rendario.Imaging;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.AutoTracking
{
    [Description("Tracking")]
    public class TrackingUsingShiftSetterActivity : ITask
    {
        /// <summary>Images are rebinned until neither side is longer than this.</summary>
        private const int MaximumTrackingImageSize = 512;

        private readonly ITomoActivityData _activityData;
        private readonly IAcquireImageTask _acquireImageTask;
        private readonly IShiftSetter _shiftSetter;
        private readonly IStatusUpdateService _statusUpdateService;

        public TrackingUsingShiftSetterActivity(ITomoActivityData activityData, IAcquireImageTask acquireImageTask, IShiftSetter shiftSetter,
            IStatusUpdateService statusUpdateService)
        {
            _activityData = activityData ?? throw new ArgumentNullException(nameof(activityData));
            _acquireImageTask = acquireImageTask ?? throw new ArgumentNullException(nameof(acquireImageTask));
            _shiftSetter = shiftSetter ?? throw new ArgumentNullException(nameof(shiftSetter));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
        }

        public void Execute()
        {
            var reference = _activityData.BatchParameters.TrackingImage.Image
                            ?? throw new InvalidOperationException("There is no tracking image to track against.");
            _acquireImageTask.Execute();
            var image = _acquireImageTask.Result;

            PointD shift;
            using (var rebinned = Rebin(image, reference))
            {
                var measurer = ImgProc.GetIRawImageProcessing().FeatureAlignment.GetImageShiftMeasurer();
                var pixels = measurer.MeasureImageAlignment(rebinned.ReferenceImage.RawImage, rebinned.TrackingImage.RawImage);
                var pixelSize = image.SpatialScale?.PixelSize
                                ?? throw new InvalidOperationException("The tracking image has no pixel size.");
                shift = new PointD(pixels.X * rebinned.RebinFactor * (double)pixelSize.X, pixels.Y * rebinned.RebinFactor * (double)pixelSize.Y);
            }

            _shiftSetter.AddReferenceShift(shift);
            _activityData.BatchParameters.RefineCorrectionImageShift -= new System.Windows.Vector(shift.X, shift.Y);
            _statusUpdateService.ReportMessage(
                $"Tracking: shift of X={Math.Round(shift.X * 1e6, 3)} μm, Y={Math.Round(shift.Y * 1e6, 3)} μm corrected by {_shiftSetter.ShiftWith}.");
        }

        private static AutoTrackingRebinResult Rebin(MicroscopeImage image, MicroscopeImage reference)
        {
            var longestSide = Math.Max(Math.Max(image.Size.Width, image.Size.Height), Math.Max(reference.Size.Width, reference.Size.Height));
            var factor = 1;
            while (longestSide / factor > MaximumTrackingImageSize)
            {
                factor *= 2;
            }

            using (var ripl = new RIPL())
            {
                return new AutoTrackingRebinResult
                {
                    RebinFactor = factor,
                    TrackingImage = new MicroscopeImage(ripl.Geometric.Rebin(image.RawImage, factor)),
                    ReferenceImage = new MicroscopeImage(ripl.Geometric.Rebin(reference.RawImage, factor))
                };
            }
        }
    }
}
