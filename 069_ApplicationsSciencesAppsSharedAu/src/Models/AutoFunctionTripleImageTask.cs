/*
 * Runs a tilt-pair measurement on a worker thread and reports its progress through State.
 * SetMicroscopeSettings must come before Start, which otherwise throws, and before
 * OverrideSettings, which edits the stored settings. Start takes the instrument lock, sets Running
 * and hands Run to the thread pool. Run images at side -1 and then +1 through Acquire, restores
 * the tilt whether or not both images were taken, measures the shift with MeasureShiftTask and
 * passes that shift, in metres, to the subclass's Correct. Stop only sets a flag, which
 * CheckStopped turns into a TaskStoppedException at the next check, so the run ends Stopped rather
 * than Failed.
 */
using System;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models
{
    /// <summary>
    /// An auto-function that measures with a tilt pair: it images at the preset tilted one way (the left image) and
    /// the other way (the right image), finds their shift by cross-correlation (the middle image), puts the tilt back
    /// and corrects the instrument by the error that the shift shows. A run locks the instrument and takes its own
    /// thread; the task can be stopped between its steps.
    /// </summary>
    public abstract class AutoFunctionTripleImageTask : IAutoFunctionTripleImageTask
    {
        private readonly ITaskExecutionService _taskExecutionService;
        private readonly IAcquireImageTaskFactory _acquireImageTaskFactory;
        private readonly ICrossCorrelationHelper _crossCorrelationHelper;
        private readonly IInstrumentLockService _instrumentLockService;
        private readonly IStatusUpdateService _statusUpdateService;
        /// <summary>
        /// Written by Stop on the caller's thread and read by CheckStopped on the worker thread;
        /// volatile keeps the worker from reading a stale value.
        /// </summary>
        private volatile bool _stopRequested;
        /// <summary>
        /// Starts as Idle, the enum's first and default value, until the first Start.
        /// </summary>
        private AutoFunctionTaskState _state;

        protected AutoFunctionTripleImageTask(ITaskExecutionService taskExecutionService, IAcquireImageTaskFactory acquireImageTaskFactory,
            IImageDataModelFactory imageDataModelFactory, ICrossCorrelationHelper crossCorrelationHelper, IInstrumentLockService instrumentLockService,
            IStatusUpdateService statusUpdateService)
        {
            _taskExecutionService = taskExecutionService ?? throw new ArgumentNullException(nameof(taskExecutionService));
            _acquireImageTaskFactory = acquireImageTaskFactory ?? throw new ArgumentNullException(nameof(acquireImageTaskFactory));
            _crossCorrelationHelper = crossCorrelationHelper ?? throw new ArgumentNullException(nameof(crossCorrelationHelper));
            _instrumentLockService = instrumentLockService ?? throw new ArgumentNullException(nameof(instrumentLockService));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            // The factory is not kept: the three display models are created once here and reused
            // by every run, which clears them with Reset.
            if (imageDataModelFactory == null) throw new ArgumentNullException(nameof(imageDataModelFactory));
            LeftImage = imageDataModelFactory.CreateImageDataModel();
            MiddleImage = imageDataModelFactory.CreateCrossCorrelationImageDataModel();
            RightImage = imageDataModelFactory.CreateImageDataModel();
        }

        public event EventHandler<AutoFunctionTaskStateChangedEventArgs> StateChanged;

        public IImageDataModel LeftImage { get; }

        public ICrossCorrelationImageDataModel MiddleImage { get; }

        public IImageDataModel RightImage { get; }

        public AutoFunctionTaskState State
        {
            get => _state;
            // Every assignment raises StateChanged. Handlers run on Start's caller thread for
            // Running and on the worker thread for the end state.
            private set
            {
                var old = _state;
                _state = value;
                StateChanged?.Invoke(this, new AutoFunctionTaskStateChangedEventArgs(old, value));
            }
        }

        /// <summary>
        /// Stop does not check this; it only tells a screen whether stopping makes sense.
        /// </summary>
        public bool CanStop => State == AutoFunctionTaskState.Running;

        public string PresetName { get; private set; }

        /// <summary>
        /// The settings the task images with: a copy of the preset's, with the task's overrides.
        /// </summary>
        protected MicroscopeSettings Settings { get; private set; }

        /// <summary>
        /// Used as the lock's owner label, in status and error messages, and as the acquisition's
        /// name.
        /// </summary>
        protected abstract string Name { get; }

        protected static IInstrument Instrument => OmpFactory.Instrument;

        protected ITaskExecutionService TaskExecutionService => _taskExecutionService;

        public void SetMicroscopeSettings(string presetName, MicroscopeSettings microscopeSettings)
        {
            PresetName = presetName;
            // Optics is built anew from the preset's optics so that edits such as
            // OverrideSettings' zero defocus land in the task's settings; Acquisition is assigned
            // as given.
            Settings = new MicroscopeSettings
            {
                DisplayName = microscopeSettings.DisplayName,
                Optics = new Optics(microscopeSettings.Optics),
                Acquisition = microscopeSettings.Acquisition,
            };
        }

        /// <summary>
        /// The auto-functions measure at zero defocus: a defocus offset of the preset would add to the shift they
        /// measure.
        /// </summary>
        public virtual void OverrideSettings()
        {
            Settings.Optics.Defocus = 0;
        }

        public void Start()
        {
            if (Settings == null)
            {
                throw new InvalidOperationException("The microscope settings are set before the auto-function starts.");
            }

            // A null owner means the lock was not taken: Start returns without changing State or
            // raising StateChanged.
            var owner = _instrumentLockService.Lock(Name);
            if (owner == null)
            {
                return;
            }

            // Clears a Stop made before this run, so it cannot end the new run at its first check.
            _stopRequested = false;
            // Set before the worker starts, so CanStop is already true when Start returns.
            State = AutoFunctionTaskState.Running;
            System.Threading.Tasks.Task.Run(() =>
            {
                // Stays Failed unless Run returns or throws TaskStoppedException.
                var end = AutoFunctionTaskState.Failed;
                try
                {
                    Run();
                    end = AutoFunctionTaskState.Completed;
                    _statusUpdateService.ReportStatus($"{Name} done.");
                }
                catch (TaskStoppedException)
                {
                    end = AutoFunctionTaskState.Stopped;
                }
                catch (Exception e)
                {
                    _statusUpdateService.ReportError($"{Name} failed: {e.Message}", null, true);
                }
                finally
                {
                    // The lock is released before the end state is set, so handlers of that change
                    // already find the instrument unlocked.
                    _instrumentLockService.Unlock(ref owner);
                    State = end;
                }
            });
        }

        public void Stop()
        {
            // Nothing is interrupted. The flag is seen before each tilt, after each image and
            // after the measurement; once past the last check, Correct still runs.
            _stopRequested = true;
        }

        /// <summary>
        /// Tilts by the given side (+1 or -1) of the pair.
        /// </summary>
        protected abstract void Tilt(int side);

        protected abstract void RestoreTilt();

        /// <summary>
        /// Corrects the instrument by the shift, in metres on the specimen, of the second image against the first.
        /// </summary>
        protected abstract void Correct(double shiftX, double shiftY);

        private void Run()
        {
            // Clears the previous run's images so that they are not shown beside the new ones.
            LeftImage.Reset();
            MiddleImage.Reset();
            RightImage.Reset();
            _taskExecutionService.SetOptics(Settings.Optics, 1);
            MicroscopeImage left, right;
            // The finally puts the tilt back even when an acquisition fails or a stop is requested
            // between the two images.
            try
            {
                left = Acquire(-1, LeftImage);
                right = Acquire(+1, RightImage);
            }
            finally
            {
                RestoreTilt();
            }

            // Right is compared against left, so the shift is that of the +1 image against the -1
            // image.
            var measurement = new MeasureShiftTask { Image1 = left, Image2 = right };
            measurement.Execute();
            var correlation = measurement.CrossCorrelationImage;
            MiddleImage.MicroscopeImage = correlation;
            MiddleImage.ImageGraphicData = _crossCorrelationHelper.GetCorrelationData(correlation.CustomData, left.Size, correlation.Size);
            // Last chance to stop before the instrument is changed.
            CheckStopped();

            // The X pixel size scales both axes. Example: 12 pixels at 2e-10 m per pixel is 2.4e-9
            // m, which the beam tilt subclass turns into 2.4e-9 / (2 × 0.005) = 2.4e-7 m of
            // defocus.
            double pixelSize = left.SpatialScale.Value.PixelSize.X;
            Correct(Convert.ToDouble(correlation.CustomData[MeasureShiftTask.ShiftXKey]) * pixelSize,
                Convert.ToDouble(correlation.CustomData[MeasureShiftTask.ShiftYKey]) * pixelSize);
        }

        /// <summary>
        /// Each image is taken as: check for a stop, tilt, acquire, show, check again.
        /// </summary>
        private MicroscopeImage Acquire(int side, IImageDataModel display)
        {
            CheckStopped();
            Tilt(side);
            var image = _taskExecutionService.AcquireCcdImage(Settings.Optics, Settings.Acquisition, Name, _acquireImageTaskFactory, false,
                AcquireCcdImageOptions.AcquireInitialImageOnly, _statusUpdateService);
            // Shown before the stop check, so a stopped run still displays the image it took.
            display.MicroscopeImage = image;
            CheckStopped();
            return image;
        }

        /// <summary>
        /// The TaskStoppedException is caught in Start's worker, which then ends the run as
        /// Stopped.
        /// </summary>
        private void CheckStopped()
        {
            if (_stopRequested)
            {
                throw new TaskStoppedException($"{Name} was stopped.");
            }
        }
    }
}
