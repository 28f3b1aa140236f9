/*
 * Drives I0 calibration for a WPF view: it acquires a single CCD image for the selected preset,
 * stores the current stage position and circle diameter into the I0 presets, and runs the
 * calibration task in the background for one preset or for all of them. Image acquisition takes an
 * instrument lock only for the duration of that call. A calibration run takes _instrumentLock in
 * StartI0Measurement and gives it up when the background runner reports completion, or in Dispose.
 * The circle diameter is kept in image pixels and converted to and from physical units with
 * _pixelSize, which comes from the spatial scale of the latest image. The Can* properties gate the
 * commands, and PropertyChanged and InfoEvent carry updates and confirmation prompts to the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.Interactivity;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    /// <summary>
    /// Implements <see cref="CalibrateI0Task"/>
    /// </summary>
    public sealed class CalibrateI0Task : ICalibrateI0Task, INotifyPropertyChanged, IDisposable
    {
        #region Fields

        /// <summary>
        /// Value shown in Status when the selected preset has no positive I0 value. CanDeleteAll
        /// compares Status against this text by value, so any other status text enables deletion.
        /// </summary>
        private const string NoCalibration = "no calibration";
        /// <summary>
        /// Fallback physical diameter used by OnI0CalibrationCompleted when the preset stores no
        /// positive measurement diameter, so the circle gets a small non-zero size instead of zero.
        /// </summary>
        private const double MinimumCircleDiameter = 0.00001;
        /// <summary>
        /// Tolerance used by StagePositionsXYAreEqual; the difference must be strictly below this
        /// value on both X and Y for two positions to count as the same.
        /// </summary>
        private const double StagePositionMaxError = 0.00000005;
        private static LogMessage Log { get; } = new LogMessage(Properties.Resources.LogOriginator, typeof(CalibrateI0Task));
        /// <summary>
        /// Held for the whole of a background calibration run. It is separate from the short-lived
        /// lock that AcquireImageAsync takes for a single acquisition.
        /// </summary>
        private readonly InstrumentLock _instrumentLock;
        private readonly BackgroundTaskRunner _backgroundTaskRunner;
        /// <summary>
        /// Backing field of CurrentlyRunningTask. A non-null value means a calibration is in
        /// progress, and CanAcquire, CanDeleteAll, CanCalibrate and CanStop are derived from it.
        /// </summary>
        private IControllableTask _currentlyRunningTask;
        /// <summary>
        /// Circle diameter in image pixels. It stays null until an image with a spatial scale has
        /// been received.
        /// </summary>
        private double? _circleDiameter;
        private string _status;
        /// <summary>
        /// Physical size of one pixel along X, taken from the last image that had a spatial scale.
        /// It stays 0 until such an image arrives, and it is multiplied with CircleDiameter to get
        /// back to physical units.
        /// </summary>
        private double _pixelSize;
        /// <summary>
        /// Filled lazily with the first preset name the first time SelectedI0Preset is read.
        /// </summary>
        private string _selectedI0Preset;
        #endregion Fields

        /// <summary> Initializes a new instance of the <see cref="CalibrateI0Task" /> class.</summary>
                                                                    /// <param name="microscopeConfigRepository">The microscope configuration repository.</param>
                                                                                                                /// <param name="statusUpdateService">The status update service.</param>
                                                                                                                                                              /// <param name="instrumentLockService">The instrument lock service.</param>
                                                                                                                                                                                                            /// <param name="testImageService">the test image service used to acquire images in debug mode.</param>
                                                                                                                                                                                                                                                                          /// <param name="imageDataModelFactory">The image data model factory.</param>
                                                                                                                                                                                                                                                                                                                          /// <param name="taskExecutionServiceProxy">Task execution service</param>
                                                                                                                                                                                                                                                                                                                                                              /// <param name="moveStageOperations">Move stage operations.</param>
                                                                                                                                                                                                                                                                                                                                                                                                 /// <param name="stagePositionDataModelFactory">The stage position data model factory.</param>
                                                                                                                                                                                                                                                                                                                                                                                                                                                 /// <param name="i0PresetService">The I0 preset service</param>
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                     /// <param name="automateColumnValvesService">Automate column valve </param>
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                        /// <param name="acquireImageTaskFactory">Acquire image task</param>
        public CalibrateI0Task([NotNull] IMicroscopeConfigRepository microscopeConfigRepository, [NotNull] IStatusUpdateService statusUpdateService, [NotNull] IInstrumentLockService instrumentLockService,
           IAcquireTestImageService testImageService, [NotNull] IImageDataModelFactory imageDataModelFactory, [NotNull] ITaskExecutionService taskExecutionServiceProxy, [NotNull] IMoveStageOperations moveStageOperations,
          [NotNull] IStagePositionDataModelFactory stagePositionDataModelFactory, [NotNull] II0PresetService i0PresetService, [NotNull] IAutomateColumnValvesService automateColumnValvesService,
             [NotNull] IAcquireImageTaskFactory acquireImageTaskFactory)
        {
            // Every dependency except the test image service is checked for null here. The test
            // image service is stored as given and passed unchanged to the calibration task.
            MicroscopeConfigRepository = microscopeConfigRepository ?? throw new ArgumentNullException(nameof(microscopeConfigRepository));
            StatusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            InstrumentLockService = instrumentLockService ?? throw new ArgumentNullException(nameof(instrumentLockService));
            AcquireTestImageService = testImageService;
            ImageDataModelFactory = imageDataModelFactory ?? throw new ArgumentNullException(nameof(imageDataModelFactory));
            TaskExecutionServiceProxy = taskExecutionServiceProxy ?? throw new ArgumentNullException(nameof(taskExecutionServiceProxy));
            MoveStageOperations = moveStageOperations ?? throw new ArgumentNullException(nameof(moveStageOperations));
            StagePositionDataModelFactory = stagePositionDataModelFactory ?? throw new ArgumentNullException(nameof(stagePositionDataModelFactory));
            I0PresetService = i0PresetService ?? throw new ArgumentNullException(nameof(i0PresetService));
            AutomateColumnValvesService = automateColumnValvesService ?? throw new ArgumentNullException(nameof(automateColumnValvesService));
            AcquireImageTaskFactory = acquireImageTaskFactory ?? throw new ArgumentNullException(nameof(acquireImageTaskFactory));
            // The image model is created first because the stage position model is built from it
            // and follows the same image.
            ImageData = ImageDataModelFactory.CreateImageDataModel();
            StagePosition = StagePositionDataModelFactory.Create(ImageData);
            // This lock is taken in StartI0Measurement and released by
            // BackgroundTaskRunnerTaskCompleted, or by Dispose while a task is still running.
            _instrumentLock = new InstrumentLock(InstrumentLockService, false);
            // Subscribing to TaskCompleted is what releases the lock and clears
            // CurrentlyRunningTask after each run.
            _backgroundTaskRunner = new BackgroundTaskRunner(StatusUpdateService);
            _backgroundTaskRunner.TaskCompleted += BackgroundTaskRunnerTaskCompleted;
            // Status starts at the sentinel, so CanDeleteAll stays false until
            // UpdateI0CalStatusText finds a calibrated preset.
            Status = NoCalibration;
        }

        /// <summary> Event raised when a property is updated.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary> Event triggered by the model to inform UI of important events.</summary>
        public event EventHandler<ConfirmationWithMessageEventArgs> InfoEvent;

        private IMicroscopeConfigRepository MicroscopeConfigRepository { get; }

        private IStatusUpdateService StatusUpdateService { get; }

        private IInstrumentLockService InstrumentLockService { get; }

        private IAcquireTestImageService AcquireTestImageService { get; }

        private IImageDataModelFactory ImageDataModelFactory { get; }

        private ITaskExecutionService TaskExecutionServiceProxy { get; }

        private IMoveStageOperations MoveStageOperations { get; }

        private IStagePositionDataModelFactory StagePositionDataModelFactory { get; }

        /// <summary> Gets a value indicating whether this instance can acquire.</summary>
        public bool CanAcquire => _currentlyRunningTask == null;

        /// <summary> Gets a value indicating whether this instance can delete all.</summary>
        public bool CanDeleteAll => _currentlyRunningTask == null && (Status != NoCalibration);

        /// <summary> Gets a value indicating whether this instance can calibrate.</summary>
        public bool CanCalibrate => _currentlyRunningTask == null && HasI0Presets() && AllI0MeasurementPositionsDefined();

        /// <summary> Gets a value indicating whether this instance can get stage position.</summary>
        public bool CanGetStage => ((ImageData.MainImage.MicroscopeImage != null) && CircleDiameter.HasValue);

        /// <summary> Gets a value indicating whether this instance can stop.</summary>
        public bool CanStop => _currentlyRunningTask != null;

        /// <summary> Gets the image data model. </summary>
        public IImageDataModel ImageData { get; }

        private II0PresetService I0PresetService { get; }

        private IAutomateColumnValvesService AutomateColumnValvesService { get; }

        public string Status
        {
            get => _status;

            set => this.SetProperty(PropertyChanged, ref _status, value, nameof(Status));
        }

        /// <summary> Gets or sets the diameter circle. </summary>
        public double? CircleDiameter
        {
            get => _circleDiameter;
            set => this.SetProperty(PropertyChanged, ref _circleDiameter, value, nameof(CircleDiameter));
        }

        /// <summary> Gets or sets the selected I0 preset. </summary>
        public string SelectedI0Preset
        {
            // With no selection, the first read picks the first preset key. If the service returns
            // null or an empty collection, the value stays null and the next read tries again.
            get => _selectedI0Preset ?? (_selectedI0Preset = I0PresetService.GetI0Presets()?.Keys.FirstOrDefault());
            // UpdateI0CalStatusText is passed to SetProperty, so the status text follows the newly
            // selected preset.
            set => this.SetProperty(PropertyChanged, ref _selectedI0Preset, value, UpdateI0CalStatusText, nameof(SelectedI0Preset));
        }

        /// <summary> Gets or sets the currently running task. </summary>
        private IControllableTask CurrentlyRunningTask
        {
            get => _currentlyRunningTask;
            set => this.SetProperty(PropertyChanged, ref _currentlyRunningTask, value, nameof(CurrentlyRunningTask));
        }
        /// <summary> Gets the stage position data model. </summary>
        public IStagePositionDataModel StagePosition { get; }

        private IAcquireImageTaskFactory AcquireImageTaskFactory { get; }

        /// <summary>
        /// Runs when the background runner finishes a task. It releases the calibration lock, then
        /// clears the running task so the Can* properties enable the commands again, then refreshes
        /// the status text and saves the configuration so the calibration results are persisted.
        /// </summary>
        private void BackgroundTaskRunnerTaskCompleted(object sender, TaskCompletedEventArgs e)
        {
            _instrumentLock.Release();
            CurrentlyRunningTask = null;
            UpdateI0CalStatusText();
            MicroscopeConfigRepository.Save();
        }

        /// <summary> Updates the I0 calibration status text. </summary>
        public void UpdateI0CalStatusText()
        {
            // With no preset selected, Status keeps its previous text.
            if (string.IsNullOrEmpty(SelectedI0Preset))
            {
                return;
            }

            var setting = MicroscopeConfigRepository.GetSettingsForPreset(SelectedI0Preset);
            // A preset counts as calibrated when its stored I0 value compares greater than zero.
            // The text then shows the measurement time as year-month-day followed by hours and
            // minutes; otherwise it falls back to the sentinel.
            Status = RangeComparer.Compare(setting.DirectCalibrations.I0.Value, 0) > 0
                         ? $"calibrated {setting.DirectCalibrations.I0.MeasurementTime:yyyy-MM-dd, HH:mm}"
                         : NoCalibration;
        }

        /// <summary> Acquires the image asynchronous. </summary>
        public async Task AcquireImageAsync()
        {
            if (string.IsNullOrEmpty(SelectedI0Preset))
            {
                StatusUpdateService?.ReportError("No settings selected!");
                return;
            }

            var settings = MicroscopeConfigRepository.GetSettingsForPreset(SelectedI0Preset);

            // The previous image is cleared before acquiring, so a failed acquisition leaves the
            // view without an image.
            ImageData?.Reset();
            MicroscopeImage image = null;

            // This lock covers only this call. A null result means the instrument is not
            // available, and nothing is acquired.
            var instrumentLock = InstrumentLockService.Lock("CalibrateI0Task");
            if (instrumentLock != null)
            {
                try
                {
                    // The blocking acquisition runs on a thread-pool thread. Only the initial
                    // image is taken, using the optics and acquisition settings of the selected
                    // preset.
                    await Task.Run(
                        () =>
                            image = TaskExecutionServiceProxy.AcquireCcdImage(settings.Optics, settings.Acquisition, "I0Calibration", AcquireImageTaskFactory, false,
                                AcquireCcdImageOptions.AcquireInitialImageOnly, StatusUpdateService, automateColumnValvesService: AutomateColumnValvesService));
                }
                catch (AcquisitionException exception)
                {
                    // Acquisition failures get a formatted message. Screen errors and all other
                    // exceptions get their own fixed texts. Each exception is logged in full and
                    // none is rethrown, so image stays null after any failure.
                    StatusUpdateService?.ReportError($"Error when acquiring image!, {ExceptionMessageHelper.FormatMessage(exception)}");

                    Log.Developer2.Error(nameof(AcquireImageAsync), exception.ToString());
                }
                catch (ScreenException exception)
                {
                    StatusUpdateService?.ReportError("Error when acquiring image, there is a problem with the fluscreen!");

                    Log.Developer2.Error(nameof(AcquireImageAsync), exception.ToString());
                }
                catch (Exception exception)
                {
                    StatusUpdateService?.ReportError("Error when acquiring image!");
                    Log.Developer2.Error(nameof(AcquireImageAsync), exception.ToString());
                }
                finally
                {
                    // The lock is released whether or not the acquisition succeeded. It is passed
                    // by reference to Unlock.
                    InstrumentLockService.Unlock(ref instrumentLock);
                }

                // This also runs after a failure, with a null image, so the view is cleared and
                // "Ready!" is still reported.
                OnI0CalibrationCompleted(image, settings);
                StatusUpdateService?.ClearProgress();
            }
            else
            {
                StatusUpdateService?.ReportStatus("Cannot acquire image. Instrument is locked.");
                StatusUpdateService?.ClearProgress();
            }
        }

        /// <summary> Sets the the circle diameter to be used, as well as the currnet stage position. </summary>
        public void UseCurrentPosition()
        {
            // Without a detected circle there is no diameter to store, so only a warning is
            // logged.
            if (!CircleDiameter.HasValue)
            {
                Log.Developer1.Warning("Cannot get the current stage position and circle diameter: circle not defined");
                return;
            }
            // The stage position is read directly from the instrument at the moment of the call.
            var currentStagePosition = OmpFactory.Instrument.Column.Stage.Position;
            var i0Presets = I0PresetService.GetI0Presets();
            foreach (var preset in i0Presets)
            {
                var setting = MicroscopeConfigRepository.GetSettingsForPreset(preset.Key);
                // The same position and diameter are written to every I0 preset, not only the
                // selected one.
                setting.DirectCalibrations.I0.MeasurementPosition = currentStagePosition;
                // Converts the pixel diameter to physical units; for example, 200 pixels at a
                // pixel size of 5e-8 gives a stored diameter of 1e-5.
                setting.DirectCalibrations.I0.MeasurementDiameter = CircleDiameter.Value * _pixelSize;
            }
            // Saves once after all presets have been updated.
            MicroscopeConfigRepository.Save();
            StatusUpdateService?.ReportStatus("Current stage position and circle diameter stored for future I0 calibration use.");
            // The stored values can make AllI0MeasurementPositionsDefined true, so CanCalibrate is
            // announced again for the bindings.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CanCalibrate)));
        }

        private bool HasI0Presets()
        {
            var i0Presets = I0PresetService.GetI0Presets();
            // An empty preset collection makes this false, which disables CanCalibrate.
            return i0Presets.Count > 0;
        }

        /// <summary>
        /// Returns false at the first preset that lacks a position or a diameter. An empty
        /// collection returns true, which is why CanCalibrate also checks HasI0Presets.
        /// </summary>
        private bool AllI0MeasurementPositionsDefined()
        {
            var i0Presets = I0PresetService.GetI0Presets();
            foreach (var preset in i0Presets)
            {
                var setting = MicroscopeConfigRepository.GetSettingsForPreset(preset.Key);
                if (!HasSettingForMeasurementPositionAndDiameter(setting))
                {
                    return false;
                }
            }
            return true;
        }
        private bool HasSettingForMeasurementPositionAndDiameter(MicroscopeSettings setting)
        {
            // A diameter of zero or less counts as undefined, just like a missing position.
            return setting.DirectCalibrations.I0.MeasurementPosition.HasValue && setting.DirectCalibrations.I0.MeasurementDiameter > 0;
        }

        /// <summary> Deletes all measurements. </summary>
        public void DeleteAllMeasurements()
        {
            // After the deletion, the status text is refreshed and CanCalibrate is announced so
            // the bindings re-evaluate it against the stored preset data.
            I0PresetService.DeleteAllI0Measurements();
            StatusUpdateService?.ReportStatus("I0 measurements deleted.");
            UpdateI0CalStatusText();
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CanCalibrate)));
        }

        /// <summary> Measures the current I0 preset capturing the current stage position and the selected circle diameter. </summary>
        public void MeasureCurrent()
        {
            if (string.IsNullOrEmpty(SelectedI0Preset))
            {
                StatusUpdateService?.ReportError("No settings selected!");
                return;
            }
            // Wraps the selected preset in a one-element list, so the change check in
            // StartI0Measurement compares against this preset.
            var setting = MicroscopeConfigRepository.GetSettingsForPreset(SelectedI0Preset);
            var settings = new List<MicroscopeSettings> { setting };
            StartI0Measurement(settings);
        }

        /// <summary> Measures all I0 presets. </summary>
        public void MeasureAll()
        {
            // Builds the list in preset-key order. Only the first entry is used as the reference
            // for the change check in StartI0Measurement.
            var settings = I0PresetService.GetI0Presets().Keys.Select(name => MicroscopeConfigRepository.GetSettingsForPreset(name)).ToList();
            StartI0Measurement(settings);
        }

        /// <summary>Calibrate I0 stop.</summary>
        public void CalibrateI0Stop()
        {
            // Stop only requests the stop. The lock and CurrentlyRunningTask are cleared later, by
            // BackgroundTaskRunnerTaskCompleted.
            if (CurrentlyRunningTask != null)
            {
                CurrentlyRunningTask.Stop();
                StatusUpdateService?.ReportStatus("Stopping...");
            }
            else
            {
                StatusUpdateService?.ReportError("Cannot stop current action.");
            }
        }

        /// <summary> Moves the stage here.</summary>
        public void MoveStageHere(Point p)
        {
            // Passes the current image together with the clicked point, so the move is computed in
            // that image's coordinates.
            MoveStageOperations.MoveStageHere(ImageData.MicroscopeImage, p);
        }

        private void StartI0Measurement(List<MicroscopeSettings> list)
        {
            // Both flags stay false unless a circle has been measured, and in that case no
            // confirmation is asked.
            var radiusChanged = false;
            var stagePosChanged = false;
            if (CircleDiameter.HasValue)
            {
                // The comparison is done in physical units: the pixel diameter times the pixel
                // size against the diameter stored in the first preset.
                radiusChanged = RangeComparer.Compare(list[0].DirectCalibrations.I0.MeasurementDiameter, CircleDiameter.Value * _pixelSize) != 0;
                if (list[0].DirectCalibrations.I0.MeasurementPosition.HasValue)
                {
                    // Only X and Y are compared, within StagePositionMaxError. Other axes are
                    // ignored.
                    stagePosChanged =
                        !StagePositionsXYAreEqual(OmpFactory.Instrument.Column.Stage.Position, list[0].DirectCalibrations.I0.MeasurementPosition.Value);
                }
            }
            // If the user declines the warning, no lock is taken and no task starts.
            if (GetRadiusOrStagePositionChangedMessage(radiusChanged, stagePosChanged))
            {
                return;
            }

            // When the lock cannot be taken, the run is refused and an error is reported.
            if (_instrumentLock.Get())
            {
                // Detaches the handler from the previous task so that its images no longer reach
                // this model.
                if (CurrentlyRunningTask is Rendario.Applications.Common.Tasks.CalibrateI0Task lastCalibrateI0Task)
                {
                    lastCalibrateI0Task.NewImageAvailable -= CalibrateI0ImageAvailable;
                }
                // Create task without a file system provider
                var task = new Rendario.Applications.Common.Tasks.CalibrateI0Task(AcquireImageTaskFactory, AcquireTestImageService, null)

                {
                    ForceMeasurement = true,
                    MicroscopeSettingsList = list,
                };
                // Each image the task publishes updates the displayed image and, when possible,
                // the circle.
                task.NewImageAvailable += CalibrateI0ImageAvailable;
                StatusUpdateService.ClearStatus();
                // Started without awaiting. Completion is handled by
                // BackgroundTaskRunnerTaskCompleted, which sets CurrentlyRunningTask back to null.
                _backgroundTaskRunner.StartTaskAsync(task, "I0 calibration");
                CurrentlyRunningTask = task;
            }
            else
            {
                var msg = $"Calibration cannot be started. Cannot acquire Instrument lock.";
                StatusUpdateService?.ReportError(msg);
            }
        }
        /// <summary>
        /// Returns true when the caller should abort. If neither flag is set, it returns false
        /// right away. Otherwise it builds the warning text, e.g. with both flags set: "current
        /// stage position has changed and measurement circle diameter has changed". It then raises
        /// InfoEvent and returns true unless a handler set Confirmed.
        /// </summary>
        private bool GetRadiusOrStagePositionChangedMessage(bool radiusChanged, bool stagePosChanged)
        {
            if (!radiusChanged && !stagePosChanged)
            {
                return false;
            }
            var radiusMessage = string.Empty;
            var stagePosMessage = stagePosChanged ? "current stage position has changed" : string.Empty;
            radiusMessage = radiusChanged ?
                    (((stagePosChanged) ? " and " : string.Empty) + "measurement circle diameter has changed") : string.Empty;
            var message = stagePosMessage + radiusMessage;
            var args = new ConfirmationWithMessageEventArgs
            {
                Message = $"Warning: {message}. If you proceed, the old values will be used. In order to use the new values press 'Get stage position and diameter' first.",
            };
            OnInfoEvent(args);
            return !args.Confirmed;
        }

        private void OnInfoEvent(ConfirmationWithMessageEventArgs args)
        {
            InfoEvent?.Invoke(this, args);
        }

        private void CalibrateI0ImageAvailable(object sender, CommunicateImageEventArgs e)
        {
            // The image is shown even when it carries no circle data.
            ImageData.MicroscopeImage = e.Image;

            // The circle is updated only when the image carries the custom diameter key and a
            // spatial scale.
            if (ImageData.MicroscopeImage.CustomData != null && ImageData.MicroscopeImage.CustomData.ContainsKey("I0CalibrationCircleDiameter") && ImageData.MicroscopeImage.SpatialScale.HasValue)
            {
                _pixelSize = ImageData.MicroscopeImage.SpatialScale.Value.PixelSize.X;
                // The stored diameter is physical, so it is divided by the pixel size; e.g. 1e-5
                // divided by 5e-8 gives 200 pixels.
                CircleDiameter = (double)ImageData.MicroscopeImage.CustomData["I0CalibrationCircleDiameter"] / _pixelSize;
            }
        }
        private static bool StagePositionsXYAreEqual(StagePosition sp1, StagePosition sp2)
        {
            // Strict comparison on both axes; a difference equal to the tolerance counts as
            // changed.
            return Math.Abs(sp1.X - sp2.X) < StagePositionMaxError && Math.Abs(sp1.Y - sp2.Y) < StagePositionMaxError;
        }

        /// <summary> Called when the I0 calibration is completed.</summary>
        private void OnI0CalibrationCompleted(MicroscopeImage image, MicroscopeSettings settings)
        {
            // Assigned even when null, which clears the view after a failed acquisition.
            ImageData.MicroscopeImage = image;
            if (image != null)
            {
                // Uses the preset's stored diameter when it is positive, and otherwise
                // MinimumCircleDiameter.
                var measurementDiameter = settings.DirectCalibrations.I0.MeasurementDiameter > 0 ? settings.DirectCalibrations.I0.MeasurementDiameter : MinimumCircleDiameter;
                if (image.SpatialScale.HasValue)
                {
                    _pixelSize = image.SpatialScale.Value.PixelSize.X;
                    // Converts the physical diameter to pixels. Without a spatial scale, both
                    // _pixelSize and CircleDiameter keep their previous values.
                    CircleDiameter = measurementDiameter / _pixelSize;
                }
            }
            StatusUpdateService?.ReportStatus("Ready!");
        }

        /// <summary> Dispose of unmanaged resources.</summary>
        public void Dispose()
        {
            if (_backgroundTaskRunner != null)
            {
                // Detached first, so a task that completes during disposal does not run the
                // completion handler.
                _backgroundTaskRunner.TaskCompleted -= BackgroundTaskRunnerTaskCompleted;
            }
            if (CurrentlyRunningTask is Rendario.Applications.Common.Tasks.CalibrateI0Task calibrateI0Task)
            {
                calibrateI0Task.NewImageAvailable -= CalibrateI0ImageAvailable;
            }
            // The completion handler is detached, so a running task is stopped and its lock
            // released here.
            if (CurrentlyRunningTask != null)
            {
                CurrentlyRunningTask.Stop();
                _instrumentLock.Release();
            }

            // Disposes the image and stage position models that were created in the constructor.
            ImageData?.Dispose();
            StagePosition?.Dispose();
        }
    }
}
