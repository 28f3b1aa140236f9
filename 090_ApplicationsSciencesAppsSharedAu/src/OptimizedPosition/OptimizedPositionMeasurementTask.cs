/*
 * The run sets the preset's optics, records the stage position, and images the specimen at the
 * negative tilt and then the positive tilt. It then returns the tilt to its starting angle and
 * measures the Y shift between the two images. That shift is turned from pixels into metres with
 * the negative image's Y pixel size, and it feeds both the graph and FoundPosition. _start is
 * shared by OnExecute, MoveTilt and CleanUp: it is set just after the optics are set and cleared
 * by CleanUp once the A axis is restored. OptimizedPosition should be set before execution,
 * because it defaults to 0 and the result is added to it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizedPosition
{
    /// <summary>
    /// Measures the optimized position at two stage tilts: at the preset it images the specimen tilted by -a and +a
    /// about the tilt axis, finds their shift across the axis by cross-correlation and takes the height at which the
    /// specimen would not move, dz = shift / (2 sin a), onto the optimized position it started from (micrometres).
    /// The graph holds the shift at each tilt (degrees, micrometres). The stage tilt is put back however the run ends.
    /// </summary>
    public class OptimizedPositionMeasurementTask : ControllableCompositeTask, IImageSource
    {
        /// <summary>
        /// The stage tilt of each side, in radians (ten degrees).
        /// </summary>
        public const double TiltAngle = Math.PI / 18;

        private readonly string _presetName;
        private readonly MicroscopeSettings _microscopeSettings;
        private readonly ImageFiltersSettings _imageFiltersSettings;
        private readonly ITaskExecutionService _taskExecutionService;
        private readonly IAcquireImageTaskFactory _acquireImageTaskFactory;
        private readonly IStatusUpdateService _statusUpdateService;
        /// <summary>
        /// Null before the run and after CleanUp. MoveTilt reads .Value, so it may only run after
        /// OnExecute has set this.
        /// </summary>
        private StagePosition? _start;

        public OptimizedPositionMeasurementTask(string presetName, MicroscopeSettings microscopeSettings, ImageFiltersSettings imageFiltersSettings,
            ITaskExecutionService taskExecutionService, IAcquireImageTaskFactory acquireImageTaskFactory, IStatusUpdateService statusUpdateService)
        {
            _presetName = presetName;
            _microscopeSettings = microscopeSettings ?? throw new ArgumentNullException(nameof(microscopeSettings));
            _imageFiltersSettings = imageFiltersSettings;
            _taskExecutionService = taskExecutionService;
            _acquireImageTaskFactory = acquireImageTaskFactory;
            _statusUpdateService = statusUpdateService;
        }

        public event EventHandler<CommunicateImageEventArgs> NewImageAvailable;

        public event EventHandler<Rendario.EventArgs<ICollection<Point>>> GraphUpdated;

        /// <summary>
        /// The optimized position the measurement starts from, in micrometres.
        /// </summary>
        public double OptimizedPosition { get; set; }

        /// <summary>
        /// The optimized position found, in micrometres.
        /// </summary>
        public double FoundPosition { get; private set; }

        private static IStage Stage => OmpFactory.Instrument.Column.Stage;

        protected override void OnExecute()
        {
            // The optics are set once here; Acquire passes false so that the images do not set
            // them again.
            ExecuteSubTask(() => _taskExecutionService.SetOptics(_microscopeSettings.Optics, 1));
            // Recorded after the optics are set and before any tilt, so both tilts and the cleanup
            // are measured from this angle.
            _start = Stage.Position;
            var negative = Acquire(-1, "NegativeImage");
            UpdateProgress(33);
            var positive = Acquire(+1, "PositiveImage");
            UpdateProgress(66);
            // Back to the starting angle before the shift is measured; CleanUp later moves A to
            // the same angle again.
            MoveTilt(0);

            var measurement = new MeasureShiftTask { Image1 = negative, Image2 = positive, Settings = MeasureShiftSettings() };
            ExecuteSubTask(measurement);
            var correlation = measurement.CrossCorrelationImage;
            NewImageAvailable?.Invoke(this, new CommunicateImageEventArgs(correlation, "CrossCorrelationImage"));

            // Without a spatial scale the pixel size is 0, so shift is 0 and FoundPosition equals
            // OptimizedPosition.
            double pixelSize = negative.SpatialScale.HasValue ? (double)negative.SpatialScale.Value.PixelSize.Y : 0;
            // Shift in metres: for example, 4 pixels at 2e-8 m gives 8e-8 m.
            double shift = Convert.ToDouble(correlation.CustomData[MeasureShiftTask.ShiftYKey]) * pixelSize;
            double degrees = TiltAngle * 180 / Math.PI;
            // Each side gets half the shift in micrometres: a shift of 8e-8 m gives the points
            // (-10, -0.04) and (10, 0.04).
            GraphUpdated?.Invoke(this, new Rendario.EventArgs<ICollection<Point>>(new List<Point>
            {
                new Point(-degrees, -shift / 2 * 1e6),
                new Point(degrees, shift / 2 * 1e6),
            }));
            // With a shift of 8e-8 m: 2·sin(10°) ≈ 0.347, so 8e-8 / 0.347 ≈ 2.30e-7 m, and about
            // 0.230 µm is added to OptimizedPosition.
            FoundPosition = OptimizedPosition + shift / (2 * Math.Sin(TiltAngle)) * 1e6;
            ShowMessage($"Optimized position at {_presetName}: {FoundPosition:0.###} um");
            UpdateProgress(100);
        }

        protected override void CleanUp()
        {
            // The null guard covers a run that ended before the stage position was recorded. Only
            // the A axis is restored.
            if (_start.HasValue)
            {
                _taskExecutionService.MoveStage(_start.Value, StageAxisMask.A, 0, StageMovementOptions.None);
                _start = null;
            }
        }

        private MicroscopeImage Acquire(int side, string description)
        {
            // The execution status is checked before tilting and again after imaging, so a stop
            // request ends the run between the steps.
            CheckExecutionStatus();
            MoveTilt(side);
            var image = _taskExecutionService.AcquireCcdImage(_microscopeSettings.Optics, _microscopeSettings.Acquisition, "Optimized position", _acquireImageTaskFactory,
                false, AcquireCcdImageOptions.AcquireInitialImageOnly, _statusUpdateService);
            NewImageAvailable?.Invoke(this, new CommunicateImageEventArgs(image, description));
            CheckExecutionStatus();
            return image;
        }

        private void MoveTilt(int side)
        {
            // _start.Value yields a copy, so _start itself is not changed. A side of -1, 0 or +1
            // gives start−a, start or start+a, and the A mask leaves the other axes where they
            // are.
            var position = _start.Value;
            position.A = _start.Value.A + side * TiltAngle;
            _taskExecutionService.MoveStage(position, StageAxisMask.A, 0, StageMovementOptions.None);
        }

        private MeasureShiftSettings MeasureShiftSettings()
        {
            var settings = new MeasureShiftSettings();
            if (_imageFiltersSettings != null)
            {
                settings.RemoveHotPixels = _imageFiltersSettings.RemoveXRays;
                settings.SuppressPeakAtZero = _imageFiltersSettings.SuppressPeakAtZero;
                settings.ApplyHanningWindow = _imageFiltersSettings.AddHanningWindow;
                // The median filter size is 3 when the filter is on and 0 when it is off. If the
                // filter settings are null, every MeasureShiftSettings default stays as it is.
                settings.MedianFilterSize = _imageFiltersSettings.AddMedianFilter ? 3 : 0;
                settings.UseMutualCorrelation = _imageFiltersSettings.AddMutualCorrelationFilter;
            }

            return settings;
        }
    }
}
