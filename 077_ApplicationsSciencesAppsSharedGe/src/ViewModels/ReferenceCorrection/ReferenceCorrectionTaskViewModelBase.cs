/*
 * Drives the reference-correction page. It keeps one status row per preset allowed by
 * IAllowedReferenceCorrections, showing which of the imaging and display coordinate systems hold a
 * correction, and offers calibrate, verify, reset and stop commands. Calibrate and verify reuse
 * the task's left, right and cross-correlation images, then pass the preset and its correction
 * type to the task. Launching auto focus or auto eucentric replaces those images with the
 * auto-function's three images. While such a run is active, _currentAutoFunctionTask is set, and
 * that field decides whether Stop aborts the auto-function or the calibration. Running-state
 * changes, lock changes and activation each re-query the commands, and the first and last also
 * refresh the status rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.ReferenceCorrection;
using Applications.SciencesAppsShared.HealthMonitoring.Enums;
using Applications.SciencesAppsShared.HealthMonitoring.Events;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.ReferenceCorrection
{
    public abstract class ReferenceCorrectionTaskViewModelBase<TAutoEucentricTiltTask, TAutoFocusTask>
        : ActiveAwareViewModelBaseWithImage, IReferenceCorrectionTaskViewModel where TAutoEucentricTiltTask : class, IAutoFunctionTask
        where TAutoFocusTask : class, IAutoFunctionTask
    {
        private readonly IReferenceCorrectionTaskModel _task;

        private readonly IReferenceCorrectionService _referenceCorrectionService;

        private readonly IAllowedReferenceCorrections _allowedReferenceCorrections;

        private readonly IMicroscopeConfigRepository _microscopeConfigRepository;

        private readonly IMicroscopeImagingContextProxy _imagingContextProxy;

        private readonly IInstrumentLockService _instrumentLockService;

        private readonly TAutoFocusTask _autoFocusTask;

        private readonly TAutoEucentricTiltTask _eucentricStageTiltTask;

        private readonly IAutoFunctionDefaultPresetService _defaultPresetService;

        private readonly IHealthMonitorPreparationEvents _healthMonitorPreparationEvents;

        private readonly ObservableCollection<IImageDataModel> _displayedDataCollection;

        /// <summary>
        /// Non-null only between launching an auto-function and its reaching Completed, Stopped or
        /// Failed, or until setup fails.
        /// </summary>
        private IAutoFunctionTask _currentAutoFunctionTask;

        public bool IsAvailable
        {
            // Reads the service flag on every access, and the setter discards whatever it is
            // given.
            get => _referenceCorrectionService.IsEnabled;
            set
            {
            }
        }

        /// <summary>
        /// One shared collection whose contents are swapped between the calibration images and an
        /// auto-function's images.
        /// </summary>
        public IReadOnlyCollection<IImageDataModel> DisplayedDataCollection => _displayedDataCollection;

        public IImageDataModel SelectedImage
        {
            get => GetProperty<IImageDataModel>();
            set => SetProperty(value, nameof(SelectedImage));
        }

        public IRelayCommand<string> CalibrateCommand { get; }

        public IRelayCommand<string> ResetCommand { get; }

        public IRelayCommand<string> VerifyCommand { get; }

        public IRelayCommand StopCommand { get; }

        public IRelayCommand AutoFocusCommand { get; }

        public IRelayCommand AutoEucentricCommand { get; }

        /// <summary>
        /// Built once in the constructor, so presets allowed later do not get a row.
        /// </summary>
        public IReadOnlyCollection<ReferenceCorrectionStatusDataModel> Corrections { get; }

        private bool IsSetCurrentAutoFunctionTask => _currentAutoFunctionTask != null;

        private bool CanStopAutoFunction => IsSetCurrentAutoFunctionTask && _currentAutoFunctionTask.CanStop;

        protected ReferenceCorrectionTaskViewModelBase(SynchronizationContext synchronizationContext,
                                                       [NotNull] IImageExporter imageExporter,
                                                       [NotNull] IReferenceCorrectionTaskModel task,
                                                       [NotNull] IReferenceCorrectionService referenceCorrectionService,
                                                       [NotNull] IAllowedReferenceCorrections allowedReferenceCorrections,
                                                       [NotNull] IMicroscopeConfigRepository microscopeConfigRepository,
                                                       [NotNull] IMicroscopeImagingContextProxy imagingContextProxy,
                                                       [NotNull] IInstrumentLockService instrumentLockService,
                                                       [NotNull] TAutoFocusTask autoFocusTask,
                                                       [NotNull] TAutoEucentricTiltTask eucentricStageTiltTask,
                                                       [NotNull] IAutoFunctionDefaultPresetService defaultPresetService,
                                                       [NotNull] IHealthMonitorPreparationEvents healthMonitorPreparationEvents)
            : base(synchronizationContext, imageExporter)
        {
            imageExporter.ThrowWhenNull(nameof(imageExporter));
            _task = task.ThrowWhenNull(nameof(task));
            _referenceCorrectionService = referenceCorrectionService.ThrowWhenNull(nameof(referenceCorrectionService));
            _allowedReferenceCorrections = allowedReferenceCorrections.ThrowWhenNull(nameof(allowedReferenceCorrections));
            _microscopeConfigRepository = microscopeConfigRepository.ThrowWhenNull(nameof(microscopeConfigRepository));
            _imagingContextProxy = imagingContextProxy.ThrowWhenNull(nameof(imagingContextProxy));
            _instrumentLockService = instrumentLockService.ThrowWhenNull(nameof(instrumentLockService));
            _autoFocusTask = autoFocusTask.ThrowWhenNull(nameof(autoFocusTask));
            _eucentricStageTiltTask = eucentricStageTiltTask.ThrowWhenNull(nameof(eucentricStageTiltTask));
            _defaultPresetService = defaultPresetService.ThrowWhenNull(nameof(defaultPresetService));
            _healthMonitorPreparationEvents = healthMonitorPreparationEvents.ThrowWhenNull(nameof(healthMonitorPreparationEvents));

            // StopCommand is the only command created without WithLockService. Its availability
            // comes from CanStop alone, and lock changes just make it re-query.
            AutoEucentricCommand = CreateCommand(SetupAndRunAutoEucentric).WithLockService(instrumentLockService);
            AutoFocusCommand = CreateCommand(SetupAndRunAutoFocus).WithLockService(instrumentLockService);
            CalibrateCommand = CreateCommand<string>(Calibrate).WithLockService(instrumentLockService);
            ResetCommand = CreateCommand<string>(Reset, CanReset).WithLockService(instrumentLockService);
            StopCommand = CreateCommand(Stop, CanStop);
            VerifyCommand = CreateCommand<string>(Verify, CanVerify).WithLockService(instrumentLockService);

            // The rows must exist before RefreshCommandsAndStatuses below, because RefreshStatuses
            // walks them.
            Corrections = CreateCorrections();
            _displayedDataCollection = new ObservableCollection<IImageDataModel>();

            // initial display data
            SetReferenceCorrectionImagesCollection();

            RefreshCommandsAndStatuses();

            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
        }

        /// <summary>
        /// Clears first so repeated calls do not stack duplicates. The order left, right,
        /// cross-correlation sets the display order.
        /// </summary>
        protected void SetReferenceCorrectionImagesCollection()
        {
            _displayedDataCollection.Clear();
            _displayedDataCollection.Add(_task.LeftImage);
            _displayedDataCollection.Add(_task.RightImage);
            _displayedDataCollection.Add(_task.CrossCorrelationImage);
        }

        private IReadOnlyCollection<ReferenceCorrectionStatusDataModel> CreateCorrections()
        {
            // ToArray runs the repository lookups once, giving one row per returned preset name,
            // and a name that appears twice produces two rows.
            return _allowedReferenceCorrections.GetAllowedCorrectionsPresetName()
                .Select(presetName => new ReferenceCorrectionStatusDataModel
                (
                    presetName,
                    _microscopeConfigRepository.GetSettingsForPreset(presetName).DisplayName
                )).ToArray();
        }

        /// <summary>
        /// Only calibration raises the set-up-time event, and it does so before the run starts;
        /// Verify skips it.
        /// </summary>
        private void Calibrate(string presetName)
        {
            _healthMonitorPreparationEvents.RaiseApplicationSetUpTimeChanged(ApplicationSetUpTime.ReferenceCorrectionCalibration);
            Execute(presetName, false);
        }

        private void Verify(string presetName)
        {
            Execute(presetName, true);
        }

        /// <summary>
        /// Calibrate passes verifyExisting as false and Verify passes true. Everything else about
        /// the two runs is identical.
        /// </summary>
        private void Execute(string presetName, bool verifyExisting)
        {
            // Re-filling first puts the calibration images back in case an auto-function's images
            // are still displayed, and only then are they reset.
            SetReferenceCorrectionImagesCollection();

            foreach (IImageDataModel imageDataModel in _displayedDataCollection)
            {
                imageDataModel.Reset();
            }

            var correctionType = _allowedReferenceCorrections.GetCorrectionType(presetName);
            _task.ExecuteCalibration(presetName, correctionType, verifyExisting);
        }

        private bool CanVerify(string presetName)
        {
            return true;
        }

        /// <summary>
        /// The auto-function takes precedence: if one is set while a calibration also runs, only
        /// the auto-function is stopped.
        /// </summary>
        protected virtual void Stop()
        {
            if (IsSetCurrentAutoFunctionTask)
            {
                StopAutoFunction();
            }
            else
            {
                StopCalibration();
            }
        }

        /// <summary>
        /// True whenever either a calibration or an auto-function is active, even when the
        /// auto-function itself reports that it cannot stop.
        /// </summary>
        protected virtual bool CanStop()
        {
            // Be able to stop calibration and auto functions
            return _task.IsRunning || IsSetCurrentAutoFunctionTask;
        }

        private void StopCalibration()
        {
            if (_task.IsRunning)
            {
                _task.StopCalibration();
                // StopCommand is refreshed separately because RefreshCommands covers only the
                // calibrate, reset and verify commands.
                RefreshCommands();
                StopCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Removes the correction in both coordinate systems for the preset's optics and
        /// acquisition context, then refreshes so the row shows neither system as calibrated.
        /// </summary>
        private void Reset(string presetName)
        {
            MicroscopeSettings microscopeSettings = _microscopeConfigRepository.GetSettingsForPreset(presetName);
            MicroscopeImagingContext microscopeImagingContext = _imagingContextProxy.GetContext(microscopeSettings.Optics, microscopeSettings.Acquisition);

            _referenceCorrectionService.ResetCorrection(microscopeImagingContext, CoordinateSystem.ImagingCoordinateSystem);
            _referenceCorrectionService.ResetCorrection(microscopeImagingContext, CoordinateSystem.DisplayCoordinateSystem);

            _healthMonitorPreparationEvents.RaiseTargetingCorrectionReset(presetName);
            RefreshCommandsAndStatuses();
        }

        /// <summary>
        /// Enabled when at least one of the two coordinate systems holds a correction. Evaluating
        /// it does a repository lookup and context build for the preset each time.
        /// </summary>
        private bool CanReset(string presetName)
        {
            MicroscopeSettings microscopeSettings = _microscopeConfigRepository.GetSettingsForPreset(presetName);
            MicroscopeImagingContext microscopeImagingContext = _imagingContextProxy.GetContext(microscopeSettings.Optics, microscopeSettings.Acquisition);

            bool hasAnyCorrections = _referenceCorrectionService.HasCorrection(microscopeImagingContext, CoordinateSystem.ImagingCoordinateSystem)
                                     || _referenceCorrectionService.HasCorrection(microscopeImagingContext, CoordinateSystem.DisplayCoordinateSystem);
            if (!hasAnyCorrections)
            {
                return false;
            }
            return true;
        }

        protected void RefreshCommandsAndStatuses()
        {
            RefreshCommands();
            RefreshStatuses();
        }

        private void RefreshCommands()
        {
            CalibrateCommand.RaiseCanExecuteChanged();
            ResetCommand.RaiseCanExecuteChanged();
            VerifyCommand.RaiseCanExecuteChanged();
        }

        private void RefreshStatuses()
        {
            // Order here sets the order in which calibrated systems are passed to the row.
            CoordinateSystem[] coordinateSystems =
            {
                CoordinateSystem.ImagingCoordinateSystem,
                CoordinateSystem.DisplayCoordinateSystem
            };

            foreach (ReferenceCorrectionStatusDataModel statusData in Corrections)
            {
                MicroscopeSettings microscopeSettings = _microscopeConfigRepository.GetSettingsForPreset(statusData.PresetName);
                MicroscopeImagingContext context = _imagingContextProxy.GetContext(microscopeSettings.Optics, microscopeSettings.Acquisition);

                // Where is lazy, so HasCorrection is queried only when UpdateStatus enumerates the
                // sequence, and again on every further enumeration.
                IEnumerable<CoordinateSystem> calibratedCoordinateSystems = coordinateSystems.Where(x => _referenceCorrectionService.HasCorrection(context, x));
                statusData.UpdateStatus(calibratedCoordinateSystems);
            }
        }

        protected override void OnIsActiveChanged()
        {
            base.OnIsActiveChanged();

            // Becoming active re-reads the correction state. It restores the calibration images
            // only if no auto-function run is in progress.
            if (IsActive)
            {
                RefreshCommandsAndStatuses();
                SetDefaultImagesCollection();
            }
        }

        private void SetDefaultImagesCollection()
        {
            if (!IsSetCurrentAutoFunctionTask)
            {
                SetReferenceCorrectionImagesCollection();
            }
        }

        /// <summary>
        /// Running-state changes affect every command, so StopCommand is refreshed here as well.
        /// </summary>
        private void TaskOnIsRunningChanged(object sender, EventArgs e)
        {
            RefreshCommandsAndStatuses();
            StopCommand.RaiseCanExecuteChanged();
        }

        private void InstrumentLockServiceOnLockStateChanged(object sender, EventArgs e)
        {
            StopCommand.RaiseCanExecuteChanged();
        }

        private void SetupAndRunAutoFocus()
        {
            SetAutoFunctionToAutoFocus();
            SetImagesPresetAndRunAutoFunction();
        }

        private void SetupAndRunAutoEucentric()
        {
            SetAutoFunctionToAutoEucentric();
            SetImagesPresetAndRunAutoFunction();
        }

        /// <summary>
        /// Runs only if the task exposes three images and a default preset exists for its runtime
        /// type. Otherwise the current task is cleared so Stop and CanStop see nothing running. The
        /// images may already have been swapped before the preset lookup fails.
        /// </summary>
        private void SetImagesPresetAndRunAutoFunction()
        {
            bool isSetImageCollection = TrySetAutoFunctionImagesCollection();
            string presetName = null;
            // The && short-circuits, so the preset service is not consulted when the image swap
            // failed.
            bool isSetPresetName = isSetImageCollection && _defaultPresetService.TryGetDefaultPresetName(_currentAutoFunctionTask.GetType(), out presetName);

            if (!isSetImageCollection || !isSetPresetName)
            {
                _currentAutoFunctionTask = null;
                return;
            }
            SetMicroscopeSettings(presetName);
            OverrideSettings();
            RunAutoFunction();
        }

        private void SetMicroscopeSettings(string presetName)
        {
            MicroscopeSettings microscopeSettings = _microscopeConfigRepository.GetSettingsForPreset(presetName);
            _currentAutoFunctionTask.SetMicroscopeSettings(presetName, microscopeSettings);
        }
        /// <summary>
        /// Matches on the runtime type, and a task of any other type runs without overridden
        /// settings.
        /// </summary>
        private void OverrideSettings()
        {
            switch (_currentAutoFunctionTask)
            {
                case AutoEucentricStageTiltAutoFunctionTask autoEucentricStageTiltTask:
                    autoEucentricStageTiltTask.OverrideSettings();
                    break;

                case AutoEucentricBeamTiltAutoFunctionTask beamAutoEucentricTiltTask:
                    beamAutoEucentricTiltTask.OverrideSettings();
                    break;

                case AutofocusAutoFunctionTask autofocusTask:
                    autofocusTask.OverrideSettings();
                    break;
            }
        }

        private void RunAutoFunction()
        {
            // The handler is detached, and the task cleared, once the run ends Completed, Stopped or
            // Failed.
            _currentAutoFunctionTask.StateChanged += AutoFunctionTaskDoneHandler;
            // The handler is attached before Start so that a state change raised during Start is
            // not missed.
            _currentAutoFunctionTask.Start();
        }

        private void SetAutoFunctionToAutoFocus()
        {
            _currentAutoFunctionTask = _autoFocusTask;
        }

        private void SetAutoFunctionToAutoEucentric()
        {
            _currentAutoFunctionTask = _eucentricStageTiltTask;
        }

        /// <summary>
        /// Intermediate states keep the handler attached. The handler detaches from
        /// _currentAutoFunctionTask rather than from the sender.
        /// </summary>
        private void AutoFunctionTaskDoneHandler(object sender, AutoFunctionTaskStateChangedEventArgs e)
        {
            if (e.NewState == AutoFunctionTaskState.Completed || e.NewState == AutoFunctionTaskState.Stopped || e.NewState == AutoFunctionTaskState.Failed)
            {
                _currentAutoFunctionTask.StateChanged -= AutoFunctionTaskDoneHandler;
                _currentAutoFunctionTask = null;
            }
        }

        private void StopAutoFunction()
        {
            // Skips the call when the task reports it cannot stop, and the task stays set until it
            // reaches a terminal state.
            if (CanStopAutoFunction)
            {
                _currentAutoFunctionTask.Stop();
            }
        }

        /// <summary>
        /// Only tasks implementing IAutoFunctionTripleImageTask are accepted. Their three images
        /// are reset and shown in left, middle, right order, and any other task leaves the
        /// collection untouched and returns false.
        /// </summary>
        private bool TrySetAutoFunctionImagesCollection()
        {
            switch (_currentAutoFunctionTask)
            {
                case IAutoFunctionTripleImageTask tripleImageTask:
                    _displayedDataCollection.Clear();

                    tripleImageTask.LeftImage.Reset();
                    tripleImageTask.MiddleImage.Reset();
                    tripleImageTask.RightImage.Reset();

                    _displayedDataCollection.Add(tripleImageTask.LeftImage);
                    _displayedDataCollection.Add(tripleImageTask.MiddleImage);
                    _displayedDataCollection.Add(tripleImageTask.RightImage);

                    return true;
            }

            return false;
        }

        private void SubscribeToEvents()
        {
            _task.IsRunningChanged += TaskOnIsRunningChanged;
            _instrumentLockService.LockStateChanged += InstrumentLockServiceOnLockStateChanged;
        }

        private void UnsubscribeFromEvents()
        {
            if (_task != null)
            {
                _task.IsRunningChanged -= TaskOnIsRunningChanged;
            }
            if (_instrumentLockService != null)
            {
                _instrumentLockService.LockStateChanged -= InstrumentLockServiceOnLockStateChanged;
            }
        }
    }
}
