// Stand-in for CalibrateImageShiftTask of the outside Rendario.Applications.Common.Tasks library. The first preset of the
// list is the low magnification reference; for each other preset the task acquires an image with the reference preset
// and one with the preset, finds the high magnification image in the low magnification one by cross-correlation and asks
// the user to confirm the feature positions (or to acquire again). The confirmed positions (offsets from the image
// centres, in pixels) times each image's pixel size give the preset's image shift against the reference, which is stored
// in the preset's direct calibrations and told through ImageShiftRefCalculated. A stop ends it, also while it waits.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Drawing;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    public class CalibrateImageShiftTask : ControllableCompositeTask
    {
        private const int CorrelationGridSize = 64;

        public CalibrateImageShiftTask(IAcquireImageTaskFactory acquireImageTaskFactory, IAcquireTestImageService acquireTestImageService)
        {
        }

        public interface ICommunicateManualFeaturePositions
        {
            ImageFeaturePositions FeaturePositions { get; set; }

            void Accept();

            void ReAcquire();
        }

        public class ImageFeaturePositions
        {
            public PointD FeaturePositionHM { get; set; }

            public PointD FeaturePositionLM { get; set; }
        }

        public class CommunicatedImage
        {
            public CommunicatedImage(string target, MicroscopeImage image, string description)
            {
                Target = target;
                Image = image;
                Description = description;
            }

            /// <summary>
            /// "LMImage" or "HMImage".
            /// </summary>
            public string Target { get; }

            public MicroscopeImage Image { get; }

            public string Description { get; }
        }

        public event EventHandler<EventArgs<CommunicatedImage>> NewImageAvailable;

        public event EventHandler<EventArgs<ICommunicateManualFeaturePositions>> UserImagePositionRequested;

        public event EventHandler<ImageShiftCalibrationEventArgs> ImageShiftRefCalculated;

        public event EventHandler SetOpticsPerformed;

        public List<MicroscopeSettings> MicroscopeSettingsList { get; set; } = new List<MicroscopeSettings>();

        public InstrumentMode InstrumentMode { get; set; }

        private volatile Reply _pendingReply;

        /// <summary>
        /// Clears the image shifts that the presets after the reference hold.
        /// </summary>
        public void ResetCalibration()
        {
            for (int i = 1; i < MicroscopeSettingsList.Count; i++)
            {
                MicroscopeSettingsList[i].DirectCalibrations.ImageShift = SizeF.Empty;
            }
        }

        public override void Stop()
        {
            base.Stop();
            _pendingReply?.Answered.Set();
        }

        protected override bool PostsFailures => true;

        protected override void OnExecute()
        {
            if (MicroscopeSettingsList.Count < 2)
            {
                throw new TaskFailedException("An image shift calibration needs a reference preset and a preset to calibrate.");
            }

            var reference = MicroscopeSettingsList[0];
            for (int i = 1; i < MicroscopeSettingsList.Count; i++)
            {
                var preset = MicroscopeSettingsList[i];
                Reply reply;
                MicroscopeImage lm, hm;
                do
                {
                    lm = AcquireWith(reference, "LMImage");
                    hm = AcquireWith(preset, "HMImage");
                    var lmFeature = FindInReference(lm, hm);
                    reply = new Reply(new ImageFeaturePositions
                    {
                        FeaturePositionLM = lmFeature,
                        FeaturePositionHM = new PointD(hm.Size.Width / 2.0, hm.Size.Height / 2.0),
                    });
                    _pendingReply = reply;
                    UserImagePositionRequested?.Invoke(this, new EventArgs<ICommunicateManualFeaturePositions>(reply));
                    while (!reply.Answered.Wait(100))
                    {
                        CheckExecutionStatus();
                    }

                    CheckExecutionStatus();
                }
                while (!reply.Accepted);

                _pendingReply = null;
                var positions = reply.FeaturePositions;
                double lmPixel = PixelSizeOr1(lm), hmPixel = PixelSizeOr1(hm);
                var shift = new SizeF((float)(positions.FeaturePositionLM.X * lmPixel - positions.FeaturePositionHM.X * hmPixel),
                    (float)(positions.FeaturePositionLM.Y * lmPixel - positions.FeaturePositionHM.Y * hmPixel));
                preset.DirectCalibrations.ImageShift = shift;
                ShowMessage($"Image shift of {preset.DisplayName}: {shift.Width:0.###E+0}, {shift.Height:0.###E+0}");
                ImageShiftRefCalculated?.Invoke(this, new ImageShiftCalibrationEventArgs(preset.DisplayName, reference.DisplayName, shift));
            }
        }

        private MicroscopeImage AcquireWith(MicroscopeSettings settings, string target)
        {
            CheckExecutionStatus();
            CalibrationImaging.SetOptics(settings.Optics);
            SetOpticsPerformed?.Invoke(this, EventArgs.Empty);
            var image = CalibrationImaging.Acquire(settings, out _);
            NewImageAvailable?.Invoke(this, new EventArgs<CommunicatedImage>(new CommunicatedImage(target, image, settings.DisplayName)));
            return image;
        }

        private static double PixelSizeOr1(MicroscopeImage image)
        {
            double size = CalibrationImaging.PixelSize(image);
            return size > 0 ? size : 1;
        }

        /// <summary>
        /// Where the centre of the high magnification image lies in the low magnification image (pixels from its top
        /// left): the high magnification image, scaled to the low one's pixel size, is correlated (normalized) with
        /// the low magnification image, both on a grid of at most 64 cells a side.
        /// </summary>
        private static PointD FindInReference(MicroscopeImage lm, MicroscopeImage hm)
        {
            var lmPixels = CalibrationImaging.Pixels(lm.RawImage);
            var hmPixels = CalibrationImaging.Pixels(hm.RawImage);
            int lh = lmPixels.GetLength(0), lw = lmPixels.GetLength(1), hh = hmPixels.GetLength(0), hw = hmPixels.GetLength(1);
            double lmPixel = CalibrationImaging.PixelSize(lm), hmPixel = CalibrationImaging.PixelSize(hm);
            double scale = lmPixel > 0 && hmPixel > 0 ? hmPixel / lmPixel : 1;
            int cell = Math.Max(1, (int)Math.Ceiling(Math.Max(lw, lh) / (double)CorrelationGridSize));
            int gw = Math.Max(1, lw / cell), gh = Math.Max(1, lh / cell);
            var grid = new double[gh, gw];
            for (int y = 0; y < gh * cell; y++)
            for (int x = 0; x < gw * cell; x++)
            {
                grid[y / cell, x / cell] += lmPixels[y, x];
            }

            int pw = Clamp((int)Math.Round(hw * scale / cell), 3, gw), ph = Clamp((int)Math.Round(hh * scale / cell), 3, gh);
            var patch = new double[ph, pw];
            for (int j = 0; j < ph; j++)
            for (int i = 0; i < pw; i++)
            {
                patch[j, i] = hmPixels[Math.Min(hh - 1, (int)((j + 0.5) * hh / ph)), Math.Min(hw - 1, (int)((i + 0.5) * hw / pw))];
            }

            double best = double.NegativeInfinity;
            int bestX = gw / 2, bestY = gh / 2;
            for (int cy = 0; cy < gh; cy++)
            for (int cx = 0; cx < gw; cx++)
            {
                double score = Correlation(grid, patch, cx - pw / 2, cy - ph / 2);
                if (score > best)
                {
                    best = score;
                    bestX = cx;
                    bestY = cy;
                }
            }

            return new PointD((bestX + 0.5) * cell, (bestY + 0.5) * cell);
        }

        /// <summary>
        /// The normalized correlation of the patch placed with its top left at (left, top) with the grid, over their
        /// overlap; overlaps of less than half the patch don't count.
        /// </summary>
        private static double Correlation(double[,] grid, double[,] patch, int left, int top)
        {
            int gh = grid.GetLength(0), gw = grid.GetLength(1), ph = patch.GetLength(0), pw = patch.GetLength(1);
            int x0 = Math.Max(0, -left), y0 = Math.Max(0, -top), x1 = Math.Min(pw, gw - left), y1 = Math.Min(ph, gh - top);
            int n = (x1 - x0) * (y1 - y0);
            if (x1 <= x0 || y1 <= y0 || n * 2 < pw * ph)
            {
                return double.NegativeInfinity;
            }

            double sg = 0, sp = 0, sgg = 0, spp = 0, sgp = 0;
            for (int y = y0; y < y1; y++)
            for (int x = x0; x < x1; x++)
            {
                double g = grid[top + y, left + x], p = patch[y, x];
                sg += g;
                sp += p;
                sgg += g * g;
                spp += p * p;
                sgp += g * p;
            }

            double covariance = sgp - sg * sp / n, variance = (sgg - sg * sg / n) * (spp - sp * sp / n);
            return variance > 0 ? covariance / Math.Sqrt(variance) : 0;
        }

        private static int Clamp(int value, int min, int max) => Math.Max(Math.Min(min, max), Math.Min(value, max));

        /// <summary>
        /// The task's question to the user: the proposed feature positions, answered by Accept or ReAcquire.
        /// </summary>
        private sealed class Reply : ICommunicateManualFeaturePositions
        {
            public Reply(ImageFeaturePositions proposed) => FeaturePositions = proposed;

            public ManualResetEventSlim Answered { get; } = new ManualResetEventSlim(false);

            public bool Accepted { get; private set; }

            public ImageFeaturePositions FeaturePositions { get; set; }

            public void Accept()
            {
                Accepted = true;
                Answered.Set();
            }

            public void ReAcquire() => Answered.Set();
        }
    }
}
