using System;
using System.Windows.Media;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.ReferenceCorrection
{
    /// <summary>
    /// Measures how far a move misses its target at a preset. It images the feature at the preset (the left image),
    /// moves a quarter of the field of view away and back (with the stage or the image-beam shift), or moves the
    /// stage away and takes it back with the image-beam shift, and images it again (the right image). The shift
    /// between the two, found by cross-correlation, is the targeting error: a calibration keeps its opposite as the
    /// preset's correction (an offset added to the moves), a verification moves back with the kept correction and
    /// reports the error that is left. The stage corrections are kept in the imaging coordinate system, those that
    /// involve the image-beam shift in the display coordinate system.
    /// </summary>
    public class ReferenceCorrectionTask : ControllableCompositeTask, IReferenceCorrectionTask
    {
        private readonly CoordinateSystem _moveSystem;
        private readonly bool _backWithImageBeamShift;
        private readonly IMicroscopeConfigRepository _microscopeConfigRepository;
        private readonly IMicroscopeImagingContextProxy _imagingContextProxy;
        private readonly IReferenceCorrectionService _referenceCorrectionService;
        private readonly ITaskExecutionService _taskExecutionService;
        private readonly IAcquireImageTaskFactory _acquireImageTaskFactory;
        private readonly IStatusUpdateService _statusUpdateService;
        private StagePosition? _stageStart;
        private System.Drawing.SizeF? _imageShiftStart;

        public ReferenceCorrectionTask(CoordinateSystem moveSystem, bool backWithImageBeamShift, IMicroscopeConfigRepository microscopeConfigRepository,
            IMicroscopeImagingContextProxy imagingContextProxy, IReferenceCorrectionService referenceCorrectionService, ITaskExecutionService taskExecutionService,
            IAcquireImageTaskFactory acquireImageTaskFactory, IStatusUpdateService statusUpdateService)
        {
            _moveSystem = moveSystem;
            _backWithImageBeamShift = backWithImageBeamShift;
            _microscopeConfigRepository = microscopeConfigRepository ?? throw new ArgumentNullException(nameof(microscopeConfigRepository));
            _imagingContextProxy = imagingContextProxy ?? throw new ArgumentNullException(nameof(imagingContextProxy));
            _referenceCorrectionService = referenceCorrectionService ?? throw new ArgumentNullException(nameof(referenceCorrectionService));
            _taskExecutionService = taskExecutionService ?? throw new ArgumentNullException(nameof(taskExecutionService));
            _acquireImageTaskFactory = acquireImageTaskFactory ?? throw new ArgumentNullException(nameof(acquireImageTaskFactory));
            _statusUpdateService = statusUpdateService;
        }

        public event EventHandler<CommunicateImageEventArgs> NewImageAvailable;

        public string PresetName { get; set; }

        public bool VerifyExisting { get; set; }

        /// <summary>
        /// The coordinate system that the correction of this task is kept in.
        /// </summary>
        public CoordinateSystem CorrectionSystem =>
            _moveSystem == CoordinateSystem.StageRaw && !_backWithImageBeamShift ? CoordinateSystem.ImagingCoordinateSystem : CoordinateSystem.DisplayCoordinateSystem;

        private static IInstrument Instrument => OmpFactory.Instrument;

        protected override void OnExecute()
        {
            var settings = _microscopeConfigRepository.GetSettingsForPreset(PresetName);
            UpdateProgress(0);
            ShowMessage($"Acquiring the reference image at {PresetName}");
            var left = Acquire(settings, true);

            // The context of the preset's optics and camera.
            var context = _imagingContextProxy.GetContext(settings.Optics, settings.Acquisition);
            var correction = new Matrix();
            bool correct = VerifyExisting && _referenceCorrectionService.TryGetCorrection(context, CorrectionSystem, out correction);
            ExecuteSubTask(() => Send(left, "LeftImage"));

            // A quarter of the field of view away, then back (with the correction when one is verified).
            double distance = left.SpatialScale.Value.PixelSize.X * left.Size.Width / 4;
            ShowMessage($"Moving {distance * 1e6:0.###} um away and back");
            ExecuteSubTask(() => MoveAway(distance));
            UpdateProgress(33);
            ExecuteSubTask(() => MoveBack(distance, correct ? correction.OffsetX : 0, correct ? correction.OffsetY : 0));

            var right = Acquire(settings, false);
            ExecuteSubTask(() => Send(right, "RightImage"));
            UpdateProgress(66);

            var measurement = new MeasureShiftTask { Image1 = left, Image2 = right };
            ExecuteSubTask(measurement);
            var crossCorrelation = measurement.CrossCorrelationImage;
            Send(crossCorrelation, "CrossCorrelationImage");
            double pixelSize = right.SpatialScale.Value.PixelSize.X;
            double errorX = Convert.ToDouble(crossCorrelation.CustomData[MeasureShiftTask.ShiftXKey]) * pixelSize;
            double errorY = Convert.ToDouble(crossCorrelation.CustomData[MeasureShiftTask.ShiftYKey]) * pixelSize;

            if (VerifyExisting)
            {
                ShowMessage($"Targeting error left at {PresetName}: {errorX * 1e9:0.#} nm, {errorY * 1e9:0.#} nm");
            }
            else
            {
                _referenceCorrectionService.SetCorrection(context, CorrectionSystem, new Matrix(1, 0, 0, 1, -errorX, -errorY));
                ShowMessage($"Targeting correction of {PresetName}: {-errorX * 1e9:0.#} nm, {-errorY * 1e9:0.#} nm");
            }

            UpdateProgress(100);
        }

        /// <summary>
        /// A stopped or failed run puts the stage and the image-beam shift back where they were.
        /// </summary>
        protected override void CleanUp()
        {
            if (_imageShiftStart.HasValue)
            {
                Instrument.Column.Optics.Projection.ImageShift = _imageShiftStart.Value;
                _imageShiftStart = null;
            }

            if (_stageStart.HasValue)
            {
                _taskExecutionService.MoveStage(_stageStart.Value, StageAxisMask.XY, 0, StageMovementOptions.None);
                _stageStart = null;
            }
        }

        private MicroscopeImage Acquire(MicroscopeSettings settings, bool setOptics)
        {
            CheckExecutionStatus();
            var image = _taskExecutionService.AcquireCcdImage(settings.Optics, settings.Acquisition, "Reference correction", _acquireImageTaskFactory, setOptics,
                AcquireCcdImageOptions.AcquireInitialImageOnly, _statusUpdateService);
            CheckExecutionStatus();
            return image;
        }

        private void Send(MicroscopeImage image, string description)
        {
            NewImageAvailable?.Invoke(this, new CommunicateImageEventArgs(image, description));
        }

        private void MoveAway(double distance)
        {
            if (_moveSystem == CoordinateSystem.StageRaw)
            {
                var position = Instrument.Column.Stage.Position;
                _stageStart = position;
                position.X += distance;
                _taskExecutionService.MoveStage(position, StageAxisMask.XY, 0, StageMovementOptions.None);
            }
            else
            {
                var projection = Instrument.Column.Optics.Projection;
                _imageShiftStart = projection.ImageShift;
                projection.ImageShift = new System.Drawing.SizeF((float)(projection.ImageShift.Width + distance), projection.ImageShift.Height);
            }
        }

        private void MoveBack(double distance, double correctionX, double correctionY)
        {
            if (_backWithImageBeamShift)
            {
                var projection = Instrument.Column.Optics.Projection;
                _imageShiftStart = projection.ImageShift;
                projection.ImageShift = new System.Drawing.SizeF((float)(projection.ImageShift.Width - distance + correctionX), (float)(projection.ImageShift.Height + correctionY));
            }
            else if (_moveSystem == CoordinateSystem.StageRaw)
            {
                var start = _stageStart.Value;
                _taskExecutionService.MoveStage(new StagePosition(start.X + correctionX, start.Y + correctionY, start.Z, start.A, start.B), StageAxisMask.XY, 0, StageMovementOptions.None);
                _stageStart = null;
            }
            else
            {
                var start = _imageShiftStart.Value;
                Instrument.Column.Optics.Projection.ImageShift = new System.Drawing.SizeF((float)(start.Width + correctionX), (float)(start.Height + correctionY));
                _imageShiftStart = null;
            }
        }
    }
}
