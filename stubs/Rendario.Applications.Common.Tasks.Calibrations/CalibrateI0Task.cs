// Stand-in for CalibrateI0Task of the outside Rendario.Applications.Common.Tasks library: for each preset in turn it moves
// the stage to the preset's I0 measurement position, sets the preset's optics, acquires with its camera settings and
// stores the mean intensity (counts per pixel per second) inside the measurement circle as the preset's I0, with the time
// of the measurement; each image is handed on with the circle diameter in its custom data. A stop ends it between presets.
using System;
using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Rendario.Applications.Common.Tasks
{
    public class CalibrateI0Task : ControllableCompositeTask
    {
        public const string CircleDiameterKey = "I0CalibrationCircleDiameter";

        /// <param name="acquireImageTaskFactory">The library's acquisition tasks; the camera is read at once here.</param>
        /// <param name="acquireTestImageService">Test images in place of the camera; none offline.</param>
        /// <param name="fileSystemProvider">Where images are stored; null stores none.</param>
        public CalibrateI0Task(IAcquireImageTaskFactory acquireImageTaskFactory, IAcquireTestImageService acquireTestImageService, object fileSystemProvider)
        {
        }

        public event EventHandler<CommunicateImageEventArgs> NewImageAvailable;

        /// <summary>
        /// Measures presets that hold an I0 value already, too.
        /// </summary>
        public bool ForceMeasurement { get; set; }

        public List<MicroscopeSettings> MicroscopeSettingsList { get; set; } = new List<MicroscopeSettings>();

        protected override bool PostsFailures => true;

        protected override void OnExecute()
        {
            foreach (var settings in MicroscopeSettingsList)
            {
                CheckExecutionStatus();
                var i0 = settings.DirectCalibrations.I0;
                if (!ForceMeasurement && i0.Value > 0)
                {
                    continue;
                }

                if (i0.MeasurementPosition.HasValue)
                {
                    OmpFactory.Instrument.Column.Stage.Move(i0.MeasurementPosition.Value, false, StageAxisMask.X | StageAxisMask.Y);
                }

                CalibrationImaging.SetOptics(settings.Optics);
                CheckExecutionStatus();
                var image = CalibrationImaging.Acquire(settings, out double exposureTime);
                image.CustomData[CircleDiameterKey] = i0.MeasurementDiameter;
                i0.Value = MeanInCircle(image, i0.MeasurementDiameter) / exposureTime;
                i0.MeasurementTime = DateTime.Now;
                ShowMessage($"I0 of {settings.DisplayName}: {i0.Value:0.###} counts/pixel/s");
                NewImageAvailable?.Invoke(this, new CommunicateImageEventArgs(image, settings.DisplayName));
            }
        }

        /// <summary>
        /// The mean of the pixels inside the centred circle of the diameter (in meters); without a pixel size or a
        /// diameter, inside the largest centred circle.
        /// </summary>
        private static double MeanInCircle(SharedObjects.MicroscopeImage image, double diameter)
        {
            var pixels = CalibrationImaging.Pixels(image.RawImage);
            int height = pixels.GetLength(0), width = pixels.GetLength(1);
            double pixelSize = CalibrationImaging.PixelSize(image);
            double radius = Math.Min(width, height) / 2.0;
            // At least the centre pixel is measured.
            if (pixelSize > 0 && diameter > 0)
            {
                radius = Math.Max(1, Math.Min(radius, diameter / 2 / pixelSize));
            }

            double sum = 0, cx = width / 2.0, cy = height / 2.0;
            int count = 0;
            for (int y = 0; y < height; y++)
            for (int x = 0; x < width; x++)
            {
                double dx = x + 0.5 - cx, dy = y + 0.5 - cy;
                if (dx * dx + dy * dy <= radius * radius)
                {
                    sum += pixels[y, x];
                    count++;
                }
            }

            return count == 0 ? 0 : sum / count;
        }
    }
}
