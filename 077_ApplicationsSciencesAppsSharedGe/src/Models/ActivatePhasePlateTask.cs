using System;
using System.ComponentModel;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories;

#nullable enable

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    /// <summary>
    /// MVVM model for ActivatePhasePlateView.
    /// </summary>
    public sealed class ActivatePhasePlateTask :  IDisposable, IActivatePhasePlateTask, INotifyPropertyChanged
    {
        private static readonly LogMessage Log = new LogMessage("GeneralTem.UserInterfaceWpf", typeof(ActivatePhasePlateTask));

        private readonly InstrumentLock instrumentLock;
        private IControllableTask? currentlyRunningTask;
        private readonly BackgroundTaskRunner backgroundTaskRunner;

        private int? activationTime;
        private bool isPhasePlateAvailable;
        private bool isPhasePlateAccelerateAvailable;
        private bool phasePlateAccelerateEnabled;
        private int? phasePlateAccelerateFactor;

        private const string TaskName = "Phase plate activation";
        private const string ImageBeforeName = "ImageBefore";
        private const string ImageAfterName = "ImageAfter";
        private const string FftCompareName = "FftCompare";

        /// <summary>
        /// Event that is fired when state changes.
        /// </summary>
        public event EventHandler<EventArgs>? StateChanged;


        private IMicroscopeConfigRepository MicroscopeConfigRepository { get; }
        private IPhasePlateConfigRepository PhasePlateConfigRepository { get; }
        private IStatusUpdateService StatusUpdateService { get; }
        private IImageDataModelFactory ImageDataModelFactory { get; }
        private IInstrumentLockService InstrumentLockService { get; }
        private IConditionPhasePlateTaskFactory ConditionPhasePlateTaskFactory { get; }
        private IMicroscopeService MicroscopeService { get; }

        /// <summary>
        /// Service to track the average value of the accelerate factor over the last times if the acceleratedPP has been
        /// switched off and on again.
        /// </summary>
        private IAcceleratePhasePlateAvailabiltyTracker AcceleratePhasePlateAvailabiltyTracker { get; }

        /// <inheritdoc />
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <param name="microscopeConfigRepository">Set microscope specific configuration values</param>
        /// <param name="phasePlateConfigRepository">Set microscope specific phase plate configuration values</param>
        /// <param name="statusUpdateService">Presents status update information in user interface</param>
        /// <param name="imageDataModelFactory">Factory to create image data model.</param>
        /// <param name="instrumentLockService">Lock instrument while workflows are running.</param>
        /// <param name="conditionPhasePlateTaskFactory">Factory to create task that contains the main sequence.</param>
        /// <param name="microscopeService">Used to query microscope control information in services</param>
        /// <param name="acceleratePhasePlateAvailabiltyTracker">Tracks whether phase plate acceleration is available.</param>
        public ActivatePhasePlateTask(
            [NotNull] IMicroscopeConfigRepository microscopeConfigRepository,
            [NotNull] IPhasePlateConfigRepository phasePlateConfigRepository,
            [NotNull] IStatusUpdateService statusUpdateService,
            [NotNull] IImageDataModelFactory imageDataModelFactory,
            [NotNull] IInstrumentLockService instrumentLockService,
            [NotNull] IConditionPhasePlateTaskFactory conditionPhasePlateTaskFactory,
            [NotNull] IMicroscopeService microscopeService,
            IAcceleratePhasePlateAvailabiltyTracker acceleratePhasePlateAvailabiltyTracker)
        {
            MicroscopeConfigRepository = microscopeConfigRepository ?? throw new ArgumentNullException(nameof(microscopeConfigRepository));
            PhasePlateConfigRepository = phasePlateConfigRepository ?? throw new ArgumentNullException(nameof(phasePlateConfigRepository));
            StatusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            ImageDataModelFactory = imageDataModelFactory ?? throw new ArgumentNullException(nameof(imageDataModelFactory));
            InstrumentLockService = instrumentLockService ?? throw new ArgumentNullException(nameof(instrumentLockService));
            ConditionPhasePlateTaskFactory = conditionPhasePlateTaskFactory ?? throw new ArgumentNullException(nameof(conditionPhasePlateTaskFactory));
            MicroscopeService = microscopeService ?? throw new ArgumentNullException(nameof(microscopeService));

            // Availability changes from the tracker can switch acceleration off and persist that
            // choice.
            AcceleratePhasePlateAvailabiltyTracker = acceleratePhasePlateAvailabiltyTracker;
            AcceleratePhasePlateAvailabiltyTracker.AcceleratePhasePlateAvailabilityChanged +=
                AcceleratePhasePlateAvailabilityChanged;

            // The three image models are created once and reused. Runs reset them rather than
            // replacing them, so bindings to these instances stay valid. Dispose disposes them.
            ImageBefore = ImageDataModelFactory.CreateImageDataModel();
            ImageAfter = ImageDataModelFactory.CreateImageDataModel();
            ImageFftCompare = ImageDataModelFactory.CreateImageDataModel();

            instrumentLock = new InstrumentLock(InstrumentLockService, false);
            backgroundTaskRunner = new BackgroundTaskRunner(StatusUpdateService);

            // Order matters: the enabled flag and the tracker's availability must both be set
            // before UpdateAccelerateFactor, which needs both to be true.
            UpdateActivationTime(); // read in configuration settings for PP activation time
            IsPhasePlateAvailable = MicroscopeService.IsPhasePlateAvailable();
            PhasePlateAccelerateEnabled =
                PhasePlateConfigRepository.GetMicroscopeSetting<bool>(
                    MicroscopeConfigPropertyKeys.ConditionPhasePlateSettingsIsAccelerateEnabled);
            IsPhasePlateAccelerateAvailable = AcceleratePhasePlateAvailabiltyTracker.IsPhasePlateAccelerateAvailable;
            // since we set phasePlateAccelerateEnabled above, we might need to update the accelerate factor
            UpdateAccelerateFactor();
        }

        /// <summary>
        /// Updates the acceleration availability and switches acceleration off when it is no longer available.
        /// </summary>
        private void AcceleratePhasePlateAvailabilityChanged(object? sender, bool e)
        {
            IsPhasePlateAccelerateAvailable = e;
            
            // Setting false here also writes false to the phase plate config and clears the factor
            // through OnPhasePlateAccelerateEnabled.
            if (PhasePlateAccelerateEnabled && !isPhasePlateAccelerateAvailable)
            {
                PhasePlateAccelerateEnabled = false;
            }
        }

        /// <summary>
        /// Image data for the image before FFT.
        /// </summary>
        public IImageDataModel ImageBefore { get; }

        /// <summary>
        /// Image data for the image after FFT
        /// </summary>
        public IImageDataModel ImageAfter { get; }

        /// <summary>
        /// Image data for the FFT compare image.
        /// </summary>
        public IImageDataModel ImageFftCompare { get; }

        /// <summary>
        /// The amount of seconds the phase plate should be rotating.
        /// </summary>
        public int? ActivationTime
        {
            get => activationTime;
            set
            {
                // Null is rejected and the previous value is kept. The change notification still
                // fires so a binding showing an empty field reads the kept value back.
                if (value != null)
                {
                    // OnActivationTimeChanged writes the new value to the phase plate config.
                    this.SetProperty(PropertyChanged, ref activationTime, value, OnActivationTimeChanged);
                }
                else
                {
                    this.RaisePropertyChanged(PropertyChanged, nameof(ActivationTime));
                }
            }
        }

        public bool IsPhasePlateAvailable
        {
            get => isPhasePlateAvailable;
            private set => this.SetProperty(PropertyChanged, ref isPhasePlateAvailable, value);
        }

        public bool IsPhasePlateAccelerateAvailable
        {
            get => isPhasePlateAccelerateAvailable;
            private set => this.SetProperty(PropertyChanged, ref isPhasePlateAccelerateAvailable, value);
        }

        public bool PhasePlateAccelerateEnabled
        {
            get => phasePlateAccelerateEnabled;
            // Writing this persists the flag to config and updates PhasePlateAccelerateFactor.
            set => this.SetProperty(PropertyChanged, ref phasePlateAccelerateEnabled, value, OnPhasePlateAccelerateEnabled);
        }

        public int? PhasePlateAccelerateFactor
        {
            get => phasePlateAccelerateFactor;
            private set => this.SetProperty(PropertyChanged, ref phasePlateAccelerateFactor, value);
        }

        /// <summary>
        /// Should be called by the view on startup to read in configuration settings and
        /// update the viewModel accordingly.
        /// </summary>
        public void OnEnter()
        {
            UpdateActivationTime();
            UpdateAccelerateEnabled();
            UpdateAccelerateFactor();
        }

        /// <summary>
        /// Should be called by the view when switching between tabs
        /// </summary>
        public void OnExit()
        {
            // Images are kept while an activation runs so switching tabs mid-run does not lose
            // them.
            if (!IsPhasePlateActivationRunning)
            {
                ClearAllImageDataModels();
            }
        }

        /// <summary>
        /// Return true if the task in currentlyRunningTask has not been started yet or if it is done.
        /// </summary>
        public bool CanStart
        {
            get
            {
                // Only a missing task or the NotStarted and Completed statuses allow starting. Any
                // other status, such as Running, blocks it.
                return (currentlyRunningTask == null) ||
                       (currentlyRunningTask.ExecutionStatus == TaskExecutionStatus.Completed) ||
                       (currentlyRunningTask.ExecutionStatus == TaskExecutionStatus.NotStarted);
            }
        }

        /// <summary>
        /// Returns true if the task in currentlyRunningTask is running.
        /// </summary>
        public bool CanStop => currentlyRunningTask?.ExecutionStatus == TaskExecutionStatus.Running;

        /// <summary>
        /// Return true if the task in currentlyRunningTask has not been started yet or if it is done.
        /// </summary>
        public bool CanMoveToNextPositionStart =>
            (currentlyRunningTask == null) ||
            (currentlyRunningTask.ExecutionStatus == TaskExecutionStatus.Completed) ||
            (currentlyRunningTask.ExecutionStatus == TaskExecutionStatus.NotStarted);

        /// <inheritdoc />
        public void Dispose()
        {
            ImageBefore?.Dispose();
            ImageAfter?.Dispose();
            ImageFftCompare?.Dispose();
        }

        /// <summary>
        /// Start the series PP workflow in a background thread
        /// </summary>
        public void Start()
        {
            backgroundTaskRunner.TaskCompleted += BackgroundTaskRunnerTaskCompleted;
            // Get returns false when another activity holds the instrument. The run is then
            // skipped and an error is reported.
            if (instrumentLock.Get())
            {
                StatusUpdateService.ClearStatus();
                // Old images are cleared so results from a previous run do not mix with the new
                // ones.
                ClearAllImageDataModels();

                try
                {
                    PpStartAction();
                }
                catch (Exception ex)
                {
                    // Only failures while setting up and launching the task arrive here. Failures
                    // inside the background task are reported through TaskCompleted in
                    // OnBackgroundActionCompleted.
                    StatusUpdateService.ReportError("Phase Plate Activation Failed", null, true);
                    Log.Developer2.Error("Phase Plate Activation failed: {0}", ex);
                    backgroundTaskRunner.TaskCompleted -= BackgroundTaskRunnerTaskCompleted;
                    instrumentLock.Release();
                }
            }
            else
            {
                StatusUpdateService.ReportError("Instrument currently locked by another activity.", null, true);
            }
        }

        /// <summary>
        /// Stops the PP via calling the Stop method on the controllable task.
        /// </summary>
        public void Stop()
        {
            // PpStopAction clears currentlyRunningTask at once, so CanStart and CanStop reflect no
            // task before the runner reports completion.
            PpStopAction();
        }

        /// <summary>
        /// Move the PP to the next available preset in a background task.
        /// </summary>
        public void MoveToNextPositionStart()
        {
            if (instrumentLock.Get())
            {
                // Subscribed only once the lock is held. The handler removes itself on completion.
                // If the lock is not acquired, nothing runs and no message is shown.
                backgroundTaskRunner.TaskCompleted += OnBackgroundTaskRunnerNextPpCompleted;
                SelectNextPhasePlatePresetPositionTask task = new SelectNextPhasePlatePresetPositionTask();
                backgroundTaskRunner.StartTaskAsync(task, "Move to next phase plate preset position");
            }
        }

        /// <summary>
        /// True for any status other than NotStarted and Completed, which makes it the inverse of
        /// CanStart while a task is set.
        /// </summary>
        private bool IsPhasePlateActivationRunning => currentlyRunningTask != null && 
                                                      currentlyRunningTask.ExecutionStatus != TaskExecutionStatus.NotStarted &&
                                                      currentlyRunningTask.ExecutionStatus != TaskExecutionStatus.Completed;


        private void OnPhasePlateAccelerateEnabled()
        {
            PhasePlateConfigRepository.SetMicroscopeSetting(
                MicroscopeConfigPropertyKeys.ConditionPhasePlateSettingsIsAccelerateEnabled, phasePlateAccelerateEnabled);
            // The factor comes from the tracker while acceleration is enabled and is null when it
            // is disabled, so no factor is shown with acceleration off.
            PhasePlateAccelerateFactor = AcceleratePhasePlateAvailabiltyTracker.AccelerateFactor;
            if (!phasePlateAccelerateEnabled)
                PhasePlateAccelerateFactor = null;
        }

        private void ClearAllImageDataModels()
        {
            ImageBefore.Reset();
            ImageAfter.Reset();
            ImageFftCompare.Reset();
        }

        private void PpStopAction()
        {
            currentlyRunningTask.Stop();
            currentlyRunningTask = null;
        }

        private void PpStartAction()
        {
            // Must ensure beam is not blanked during this task
            if (OmpFactory.Instrument.Column.Optics.IsBeamBlanked())
            {
                OmpFactory.Instrument.Column.Optics.UnblankBeam();
            }

            ConditionPhasePlateTask task = ConditionPhasePlateTaskFactory.CreateConditionPhasePlateTask(
                PhasePlateConfigRepository, MicroscopeConfigRepository, TaskName);

            // Copied once at start. Toggling acceleration during a run does not reach the running
            // task.
            task.IsAccelerateEnabled = phasePlateAccelerateEnabled;

            task.ExecutionStatusChange += OnCurrentlyRunningTaskExecutionStatusChange;
            task.NewImageAvailable += OnNewImageAvailable;

            // Reported before the task starts so the operator sees which optics preset the run
            // uses.
            StatusUpdateService.ReportStatus(false, $"Using {ConditionPhasePlateTaskFactory.PresetNameToReport} " +
                                                    $"optics settings for Phase plate activation");

            backgroundTaskRunner.StartTaskAsync(task, TaskName);

            // we need to save currently running task to be able to Stop the task
            currentlyRunningTask = task;
        }

        private void OnCurrentlyRunningTaskExecutionStatusChange(object? sender, EventArgs<TaskExecutionStatus> e)
        {
            // Lets the view requery CanStart and CanStop whenever the running task changes status.
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        /**
         * This is the eventhandler that is attached to the BackgroundTaskRunner when it has run the
         * NextPhasePlatePreset task to switch to the next configured PP preset in the PP cartridge.
         *
         * These tasks are sometimes run from a UTW button etc or when the PP task finish to in those
         * cases the OnBackgroundActionCompleted is called from the TaskCompleted eventhandler below too.
         *
         * In other situations this might not be the case. This event handles the case where
         * NextPhasePlatePreset task is called without starting the PP task first.
         */
        private void OnBackgroundTaskRunnerNextPpCompleted(object sender, TaskCompletedEventArgs e)
        {
            backgroundTaskRunner.TaskCompleted -= OnBackgroundTaskRunnerNextPpCompleted;
            OnBackgroundActionCompleted(e);
        }

        private void OnBackgroundActionCompleted(TaskCompletedEventArgs args)
        {
            // Only a failed task reports an error. Every completion status releases the lock and
            // clears progress.
            if (args.CompletionStatus == TaskCompletionStatus.Failed)
            {
                StatusUpdateService?.ReportError(args.Exception.Message, null, true);
            }

            // release instrument lock so the user can do other work - do it here since
            // this event might come from move to next preset.
            instrumentLock.Release();
            StatusUpdateService?.ClearProgress();

            OnEnter(); // update state: nextPreset, accelerate etc...
        }

        private void OnNewImageAvailable(object? sender, CommunicateImageEventArgs e)
        {
            // Images without data are ignored. Descriptions are matched exactly against the three
            // names, and any other description is ignored.
            if (e.Image == null)
                return;

            if (e.Description.Equals(ImageBeforeName))
            {
                ImageBefore.MicroscopeImage = e.Image;
            }
            else if (e.Description.Equals(ImageAfterName))
            {
                ImageAfter.MicroscopeImage = e.Image;
            }
            else if (e.Description.Equals(FftCompareName))
            {
                ImageFftCompare.MicroscopeImage = e.Image;
            }
        }

        /// <summary>
        /// This eventhandler handles the result from the PP task that was created in this class and started on the
        /// background thread BackgroundTaskRunner.
        /// (This does not apply to the NextPhasePlatePreset task that also is run on within this class but
        /// OnBackgroundTaskRunnerNextPpCompleted is
        /// used for that since it is not always run with in this class OnBackgroundActionCompleted must be called directly
        /// in that case.) 
        /// </summary>
        private void BackgroundTaskRunnerTaskCompleted(object sender, TaskCompletedEventArgs e)
        {
            // Runs before currentlyRunningTask is cleared, so IsPhasePlateActivationRunning is
            // still evaluated against the finished task during the OnEnter refresh.
            OnBackgroundActionCompleted(e);

            // we don't need these here, so clear them, so we will not retain the object unnecessary
            currentlyRunningTask = null;

            // now after verything is updated unsubscribe the event handler
            backgroundTaskRunner.TaskCompleted -= BackgroundTaskRunnerTaskCompleted;
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnActivationTimeChanged()
        {
            if (activationTime == null)
                return;

            PhasePlateConfigRepository.SetMicroscopeSetting(
                MicroscopeConfigPropertyKeys.ConditionPhasePlateSettingsActivationTimeInSeconds, activationTime.Value);
        }

        private void UpdateActivationTime()
        {
            // The config value is read as int, so this path never assigns null.
            ActivationTime = PhasePlateConfigRepository.GetMicroscopeSetting<int>(
                MicroscopeConfigPropertyKeys.ConditionPhasePlateSettingsActivationTimeInSeconds);
        }

        private void UpdateAccelerateEnabled()
        {
            PhasePlateAccelerateEnabled = PhasePlateConfigRepository.GetMicroscopeSetting<bool>(
                MicroscopeConfigPropertyKeys.ConditionPhasePlateSettingsIsAccelerateEnabled);
        }

        private void UpdateAccelerateFactor()
        {
            // When any condition fails the previous factor stays in place. For example, a refresh
            // during a run leaves the displayed factor unchanged.
            if (PhasePlateAccelerateEnabled && IsPhasePlateAccelerateAvailable && !IsPhasePlateActivationRunning)
            {
                PhasePlateAccelerateFactor = AcceleratePhasePlateAvailabiltyTracker.AccelerateFactor;
            }
         }
    }
}
