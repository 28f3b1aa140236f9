/*
 * Runs an interactive image-shift calibration for the selected preset and exposes its state to a
 * WPF view. CalibrateImageShiftStart takes the instrument lock and builds a
 * CalibrateImageShiftTask from the preset's settings list, then wires the task's events and hands
 * it to a BackgroundTaskRunner. Images from the task go into LmImage and HmImage. When the task
 * asks for feature positions, HmPoint and LmPoint are filled in, and the user's edits go back to
 * the task on Accept or ReAcquire. The run ends in BackgroundTaskRunnerTaskCompleted, which
 * releases the lock, clears the task state and saves the microscope configuration. StateChanged
 * tells the view to re-read the Can* properties, which are all derived from
 * _currentlyRunningTask's status.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using Applications.SciencesAppsShared.GeneralTem.Common.Services;
    using Applications.SciencesAppsShared.HealthMonitoring.Events;
    using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
    using Applications.SciencesAppsShared.InfrastructureWpf.Models;
    using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
    using Applications.SciencesAppsShared.Types;
    using NotNullAttribute = Applications.SciencesAppsShared.InfrastructureWpf.Annotations.NotNullAttribute;
    using Applications.SciencesAppsShared.Types.MicroscopeConfig;
    using Rendario.Applications.Common.Logging;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Services;
    using Rendario.Applications.Common.Tasks;
    using Rendario.Applications.Common.Types;
    using Rendario.Drawing;
    using CalibrateImageShiftTask = Rendario.Applications.Common.Tasks.CalibrateImageShiftTask;

    public class CalibrateImageShiftsTaskBase : ICalibrateImageShiftsTask, INotifyPropertyChanged, IDisposable
    {
        #region fields

        /// <summary>
        /// Created once in the constructor and reused for every run. It is taken in
        /// CalibrateImageShiftStart and released only in BackgroundTaskRunnerTaskCompleted.
        /// </summary>
        private readonly InstrumentLock _instrumentLock;
        private readonly IHealthMonitorPreparationEvents _healthMonitorPreparationEvents;

        /// <summary>
        /// The name under which the background runner starts the task.
        /// </summary>
        private const string TaskName = "Image shift calibration";

        /// <summary>
        /// The pending request for manual feature positions. It is non-null only after the task
        /// raises UserImagePositionRequested, and Accept, ReAcquire, Stop or task completion clears
        /// it again.
        /// </summary>
        private CalibrateImageShiftTask.ICommunicateManualFeaturePositions _communicateManualFeaturePositions;

        /// <summary>
        /// Created on the first start and reused afterwards, so its TaskCompleted handler is
        /// attached only once.
        /// </summary>
        private BackgroundTaskRunner _backgroundTaskRunner;
        /// <summary>
        /// The task whose ExecutionStatus drives every Can* property. It is null when no
        /// calibration is running.
        /// </summary>
        private IControllableTask _currentlyRunningTask;

        /// <summary>
        /// Feature positions in view pixel coordinates, measured from the image's top-left. They
        /// are bound by the view and converted to centre-relative offsets before being sent to the
        /// task.
        /// </summary>
        private Point? _hmPoint;
        private Point? _lmPoint;

        // To detect redundant calls
        private bool _disposedValue;

        #endregion fields

        #region events

        public event EventHandler<EventArgs> StateChanged;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion events

        #region constructors

        public CalibrateImageShiftsTaskBase([NotNull] IMicroscopeConfigRepository microscopeConfigRepository, [NotNull] IImageShiftsPresetService imageShiftsPresetService,
            [NotNull] IInstrumentLockService lockService,[NotNull] IStatusUpdateService statusUpdateService,IAcquireTestImageService testImageService,
            [NotNull] IImageDataModelFactory imageDataModelFactory, InstrumentMode instrumentMode,
            [NotNull] IAcquireImageTaskFactory acquireImageTaskFactory, [NotNull]  IHealthMonitorPreparationEvents healthMonitorPreparationEvents
            )
        {
            MicroscopeConfigRepository = microscopeConfigRepository ?? throw new ArgumentNullException(nameof(microscopeConfigRepository));
            ImageShiftsPresetService = imageShiftsPresetService ?? throw new ArgumentNullException(nameof(imageShiftsPresetService));
            InstrumentLockService = lockService ?? throw new ArgumentNullException(nameof(lockService));
            StatusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            // Unlike the other services, this one is not null-checked; it is handed to each new
            // task as is.
            AcquireTestImageService = testImageService;
            ImageDataModelFactory = imageDataModelFactory ?? throw new ArgumentNullException(nameof(imageDataModelFactory));
            InstrumentMode = instrumentMode;
            AcquireImageTaskFactory = acquireImageTaskFactory ?? throw new ArgumentNullException(nameof(acquireImageTaskFactory));
            _healthMonitorPreparationEvents = healthMonitorPreparationEvents ?? throw new ArgumentNullException(nameof(healthMonitorPreparationEvents));
            _instrumentLock = new InstrumentLock(InstrumentLockService, false);

            // The two image models are created once here and reused across runs. Reset clears
            // their contents, and Dispose releases them.
            LmImage = ImageDataModelFactory.CreateImageDataModel();
            LmImage.Label = Properties.Resources.CalibrateImageShiftsTask_LowMagnificationImageDisplayLabel;
            HmImage = ImageDataModelFactory.CreateImageDataModel();
            HmImage.Label = Properties.Resources.CalibrateImageShiftsTask_HighMagnificationImageDisplayLabel;
        }

        private IMicroscopeConfigRepository MicroscopeConfigRepository { get; }
        private IImageShiftsPresetService ImageShiftsPresetService { get; }
        private IInstrumentLockService InstrumentLockService { get; }
        private IStatusUpdateService StatusUpdateService
        {
            get;
        }
        private IAcquireTestImageService AcquireTestImageService
        {
            get;
        }
        private IImageDataModelFactory ImageDataModelFactory
        { get; }
        private InstrumentMode InstrumentMode { get; }
        private IAcquireImageTaskFactory AcquireImageTaskFactory { get; }


        #endregion

        #region public methods

        /// <summary>
        /// Forwards the running task's status changes, with their status args, so the view can
        /// re-evaluate the Can* properties.
        /// </summary>
        private void OnCurrentlyRunningTaskExecutionStatusChange(object sender, Rendario.EventArgs<TaskExecutionStatus> e)
        {
           StateChanged?.Invoke(this, e);
        }
        #region IImageShiftCalibration Impl

        public IImageDataModel LmImage { get; }
        public IImageDataModel HmImage { get; }

        public Point? HmPoint { get => _hmPoint;
            set => this.SetProperty(PropertyChanged, ref _hmPoint, value);
        }
        public Point? LmPoint
        {
            get => _lmPoint;
            set => this.SetProperty(PropertyChanged, ref _lmPoint, value);

        }

        /// <summary>
        /// True when idle, or when the last task is Accepted or Unstarted. CanReset uses exactly
        /// the same condition.
        /// </summary>
        public bool CanStart => (_currentlyRunningTask == null ||
                                _currentlyRunningTask?.ExecutionStatus == TaskExecutionStatus.Accepted ||
                                 _currentlyRunningTask?.ExecutionStatus == TaskExecutionStatus.Unstarted) ? true : false;
        /// <summary>
        /// Stopping is allowed only while the task is Starting or Running.
        /// </summary>
        public bool CanStop => (_currentlyRunningTask?.ExecutionStatus == TaskExecutionStatus.Running ||
                                _currentlyRunningTask?.ExecutionStatus == TaskExecutionStatus.Starting) ? true : false;
        /// <summary>
        /// Proceeding needs an existing task that is Running or Accepted.
        /// </summary>
        public bool CanProceed => (_currentlyRunningTask != null &&
                                  (_currentlyRunningTask?.ExecutionStatus == TaskExecutionStatus.Running ||
                                  _currentlyRunningTask?.ExecutionStatus == TaskExecutionStatus.Accepted)) ? true : false;
        public bool CanReset => (_currentlyRunningTask == null ||
                                _currentlyRunningTask?.ExecutionStatus == TaskExecutionStatus.Accepted ||
                                 _currentlyRunningTask?.ExecutionStatus == TaskExecutionStatus.Unstarted)? true:false;
        /// <summary>
        /// Re-acquiring is only possible while the task is Running, which is when it can be waiting
        /// for feature positions.
        /// </summary>
        public bool CanReAcquire => _currentlyRunningTask?.ExecutionStatus == TaskExecutionStatus.Running ? true : false;

        /// <summary>
        /// Clears both images and restores the default labels, because
        /// CalibrateImageShiftImageAvailable replaces the labels with image descriptions.
        /// </summary>
        public void Reset()
        {
            HmImage.Reset();
            LmImage.Reset();
            HmImage.Label = Properties.Resources.CalibrateImageShiftsTask_HighMagnificationImageDisplayLabel;
            LmImage.Label = Properties.Resources.CalibrateImageShiftsTask_LowMagnificationImageDisplayLabel;
        }

        /// <summary>
        /// Builds a fresh task only to reset the stored calibration, then persists the
        /// configuration and names the selected preset in the notification. Any exception is logged
        /// and reported as an error instead of being rethrown.
        /// </summary>
        public virtual void CalibrateImageShiftDeleteCal()
        {
            try
            {
                CalibrateImageShiftTask calibrateImageShiftTask = CreateCalibrateImageShiftTask();
                calibrateImageShiftTask.ResetCalibration();
                MicroscopeConfigRepository.Save();
                StatusUpdateService?.ReportNotification("Image shift calibration " + ImageShiftsPresetService.SelectedImageShiftsPreset + " reset.", null);

            }
            catch (Exception ex)
            {
                _log.Notification.Error(nameof(CalibrateImageShiftDeleteCal), "Reset calibration failed - {0}", ex.ToString());
                StatusUpdateService?.ReportError("Reset calibration failed : "+ex.Message, null, true);
            }
        }

   

        /// <summary>
        /// A hook called once per run from CalibrateImageShiftStart, after the standard handlers
        /// are attached and before the task starts. Derived classes add their subscriptions here.
        /// </summary>
        protected virtual void SubscribeImageShiftRefCalculated(CalibrateImageShiftTask task)
        {
         }

        /// <summary>
        /// An empty hook attached to each task's SetOpticsPerformed event. Derived classes may
        /// react to optics changes here.
        /// </summary>
        protected virtual void OnSetOpticsPerformed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Takes the instrument lock and starts a calibration of the selected preset in the background; its images,
        /// its requests for the feature positions and its state reach this model until it ends.
        /// </summary>
        public void CalibrateImageShiftStart()
        {
            // Without the lock nothing is started or changed, and the error is reported to the
            // user.
            if (!_instrumentLock.Get())
            {
                StatusUpdateService.ReportError("Image shift calibration cannot be started. Cannot acquire Instrument lock.", null, true);
                return;
            }

            if (_backgroundTaskRunner == null)
            {
                _backgroundTaskRunner = new BackgroundTaskRunner(StatusUpdateService);
                _backgroundTaskRunner.TaskCompleted += BackgroundTaskRunnerTaskCompleted;
            }

            // The old images are cleared before the new task can deliver images.
            Reset();
            var task = CreateCalibrateImageShiftTask();
            // All handlers are attached before StartTaskAsync, so that no early event from the
            // background task is missed.
            task.NewImageAvailable += CalibrateImageShiftImageAvailable;
            task.UserImagePositionRequested += UserImagePositionRequested;
            task.SetOpticsPerformed += OnSetOpticsPerformed;
            task.ExecutionStatusChange += OnCurrentlyRunningTaskExecutionStatusChange;
            SubscribeImageShiftRefCalculated(task);
            _currentlyRunningTask = task;
            StatusUpdateService.ClearStatus();
            _backgroundTaskRunner.StartTaskAsync(task, TaskName);
            // Raised after the task is stored, so the Can* properties reflect the new run.
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Stops the task and clears the local state at once. The instrument lock is not released
        /// here; only BackgroundTaskRunnerTaskCompleted releases it.
        /// </summary>
        public void CalibrateImageShiftStop()
        {
            _currentlyRunningTask?.Stop();
            Reset();
            _currentlyRunningTask = null;
            _communicateManualFeaturePositions = null;
        }

        /// <summary>
        /// Does nothing unless a position request is pending. Clearing the request afterwards makes
        /// sure a second Accept cannot answer the same request twice.
        /// </summary>
        public void CalibrateImageShiftAccept()
        {
            if (_communicateManualFeaturePositions != null)
            {
                CommunicateFeaturePositionsFromViewToTask();
                _communicateManualFeaturePositions.Accept();
                _communicateManualFeaturePositions = null;
            }
        }

        /// <summary>
        /// Sends the current positions first, then clears the images before the task re-acquires,
        /// so that stale images are not shown.
        /// </summary>
        public void ReAcquire()
        {
            if (_communicateManualFeaturePositions != null)
            {
                CommunicateFeaturePositionsFromViewToTask();
                Reset();
                _communicateManualFeaturePositions.ReAcquire();
                _communicateManualFeaturePositions = null;
            }

        }

    
        /// <summary>
        /// Stores the request handle and shows the task's suggested positions. Setting HmPoint and
        /// LmPoint raises PropertyChanged, which moves the markers in the view.
        /// </summary>
        private void UserImagePositionRequested(object sender, Rendario.EventArgs<Rendario.Applications.Common.Tasks.CalibrateImageShiftTask.ICommunicateManualFeaturePositions> e)
        {
            _communicateManualFeaturePositions = e.Data;
            HmPoint = (Point)_communicateManualFeaturePositions.FeaturePositions.FeaturePositionHM;
            LmPoint = (Point)_communicateManualFeaturePositions.FeaturePositions.FeaturePositionLM;
        }

        /// <summary>
        /// ToList copies the preset's settings list when the task is created, so later changes to
        /// the preset do not affect a running task.
        /// </summary>
        private CalibrateImageShiftTask CreateCalibrateImageShiftTask()
        {
            var calibrateImageShiftTask = new CalibrateImageShiftTask(AcquireImageTaskFactory, AcquireTestImageService)
            {
                MicroscopeSettingsList = ImageShiftsPresetService.CalibrateImageShiftsSettingList.ToList(),
                InstrumentMode = InstrumentMode
            };
            return calibrateImageShiftTask;
        }

        private void CalibrateImageShiftImageAvailable(object sender, Rendario.EventArgs<CalibrateImageShiftTask.CommunicatedImage> e)
        {
            // Routes each image by its target string. Targets other than "LMImage" and "HMImage"
            // are ignored.
            switch (e.Data.Target)
            {
                case "LMImage":
                    LmImage.MicroscopeImage = e.Data.Image;
                    LmImage.Description = e.Data.Description;
                    LmImage.Label = e.Data.Description;
                    break;
                case "HMImage":
                    HmImage.MicroscopeImage = e.Data.Image;
                    HmImage.Description = e.Data.Description;
                    HmImage.Label = e.Data.Description;
                    break;
            }
        }

        /// <summary>
        /// Converts view pixels to offsets from the image centre. For example, HmPoint (300, 200)
        /// on a 512×512 image gives (44, -56). A point is sent only if it exists, its image is
        /// present and both X and Y are non-zero; otherwise that field keeps its default in the new
        /// ImageFeaturePositions.
        /// </summary>
        private void CommunicateFeaturePositionsFromViewToTask()
        {
            var imageFeaturePositions = new CalibrateImageShiftTask.ImageFeaturePositions();
            if (HmPoint.HasValue && HmImage.MainImage.MicroscopeImage != null)
            {
                if (HmPoint.Value.X != default && HmPoint.Value.Y != default)
                {
                    double x = HmPoint.Value.X - HmImage.MainImage.MicroscopeImage.Size.Width / 2;
                    double y = HmPoint.Value.Y - HmImage.MainImage.MicroscopeImage.Size.Height / 2;
                    imageFeaturePositions.FeaturePositionHM = new PointD(x, y);
                }
            }
            if (LmPoint.HasValue && LmImage.MainImage.MicroscopeImage != null)
            {
                if (LmPoint.Value.X != default && LmPoint.Value.Y != default)
                {
                    double x = LmPoint.Value.X - LmImage.MainImage.MicroscopeImage.Size.Width / 2;
                    double y = LmPoint.Value.Y - LmImage.MainImage.MicroscopeImage.Size.Height / 2;
                    imageFeaturePositions.FeaturePositionLM = new PointD(x, y);
                }
            }

            _log.Developer1.Information($"CommunicateFeaturePositionFromViewToTask HM: {imageFeaturePositions.FeaturePositionHM} LM: {imageFeaturePositions.FeaturePositionLM}");
            // Requires a pending request; both callers check this before calling.
            _communicateManualFeaturePositions.FeaturePositions = imageFeaturePositions;
        }

        /// <summary>
        /// Runs when the background task ends. An error is reported with the exception message;
        /// then the lock is released, the task state is cleared, StateChanged lets the view
        /// refresh, and the configuration is saved.
        /// </summary>
        private void BackgroundTaskRunnerTaskCompleted(object sender, TaskCompletedEventArgs e)
        {
            if (e.CompletionStatus == TaskCompletionStatus.Error)
            {
                //Error was reported by task. Report locally.
                StatusUpdateService.ReportError("Image shift calibration terminated with an error: " + e.Exception.Message, null, false);
            }

            _instrumentLock.Release();
            _currentlyRunningTask = null;
            _communicateManualFeaturePositions = null;
            StateChanged?.Invoke(this, EventArgs.Empty);
            MicroscopeConfigRepository.Save();
        }
        #endregion
        /// <summary>
        /// The _disposedValue flag makes repeated calls harmless. The image models are disposed
        /// only on an explicit Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    LmImage?.Dispose();
                    HmImage?.Dispose();
                }
                _disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region logging
        /// <summary>
        /// A static logger shared by all instances; it is tagged with the ICalibrateImageShiftsTask
        /// type.
        /// </summary>
        private static readonly LogMessage _log = new LogMessage("GeneralTem.UserInterfaceWpf", typeof(ICalibrateImageShiftsTask));
        #endregion
    }
}
