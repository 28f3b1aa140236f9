/*
 * Drives a four-image image-shift calibration workflow on an injected calibration task, and wraps
 * each user action in a navigation lock announced through NavigationLockUpdated. It keeps one
 * image data model per image type, labelled from the task's presets and the current magnification,
 * and relabels them whenever optics settings change. Acquisition, auto-eucentric, stage moves,
 * storing and resetting run on thread-pool threads between Locked and Unlocked notifications.
 * Sample loader events record a timestamp that decides whether the loaded slot's atlas image is
 * recent enough to stand in as the LowLM image. Calibration task events update local state or are
 * re-raised to this class's subscribers, and Dispose detaches the handlers.
 */
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.AtlasImport;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Applications.SciencesAppsShared.GeneralTem.Common.Constants;
using Applications.SciencesAppsShared.GeneralTem.Common.Events;
using Applications.SciencesAppsShared.GeneralTem.Common.Tasks;
using Applications.SciencesAppsShared.GeneralTem.Common.Types;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;
using Applications.SciencesAppsShared.General.UserInterface.Constants;
using Applications.SciencesAppsShared.Infrastructure.Common.Extensions;
using Applications.SciencesAppsShared.Infrastructure.Exceptions;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Drawing;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.PrepareAndCalibrateImageShifts
{
    public class PrepareAndCalibrateImageShiftsTask : IPrepareAndCalibrateImageShiftsTask, IDisposable
    {
        private static readonly ILogMessage _log = new LogMessage("GeneralTem.UserInterfaceWpf", typeof(PrepareAndCalibrateImageShiftsTask));
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IOpticsSettingsService _opticsSettingsService;
        private readonly IMoveStageOperations _moveStageOperations;
        private readonly IPrepareImageShiftCalibrationTask _prepareImageShiftCalibrationTask;
        private readonly IAtlasDataImportService _atlasDataImportService;
        private readonly IAutoloaderCassetteService _autoloaderCassetteService;
        /// <summary>
        /// Null until the first sample loader event; while null, ImportAtlasIfAvailable accepts any
        /// available atlas image without an age check.
        /// </summary>
        private DateTime? _sampleLoaderUpdatedDateTime;
        /// <summary>
        /// True only while an accepted atlas image supplies the LowLM image; AcquireAllImagesAsync
        /// then starts at LowMAG instead of LowLM.
        /// </summary>
        private bool _atlasImageLoaded;
        private bool _isDisposed;
        /// <summary>
        /// Starts true and is cleared by a successful store, a reset or a LowLM acquisition; once
        /// false, ImportAtlasIfAvailable returns at once for the rest of this instance's life.
        /// </summary>
        private bool _atlasImageShouldBeLoaded = true;

        public PrepareAndCalibrateImageShiftsTask(IMoveStageOperations moveStageOperations,
            IInstrumentLockService lockService,
            IPrepareImageShiftCalibrationTask prepareImageShiftCalibrationTask,
            IAtlasDataImportService atlasImportService,
            IAutoloaderCassetteService autoloaderCassetteService,
            IPrepareImageShiftCalibrationImageDataModelFactory prepareImageShiftCalibrationImageDataModelFactory,
            IOpticsSettingsService opticsSettingsService,
            IStatusUpdateService statusUpdateService)
        {
            // The optics service and calibration task must be assigned before the image list below
            // is built, because GetImageLabelForType reads both fields; moving these assignments
            // later would throw a NullReferenceException in the constructor.
            _statusUpdateService = statusUpdateService.ThrowWhenNull(nameof(statusUpdateService));
            _opticsSettingsService = opticsSettingsService.ThrowWhenNull(nameof(opticsSettingsService));
            lockService.ThrowWhenNull(nameof(lockService));

            _moveStageOperations = moveStageOperations.ThrowWhenNull(nameof(moveStageOperations));
            _prepareImageShiftCalibrationTask = prepareImageShiftCalibrationTask.ThrowWhenNull(nameof(prepareImageShiftCalibrationTask));
            _atlasDataImportService = atlasImportService.ThrowWhenNull(nameof(atlasImportService));
            _autoloaderCassetteService = autoloaderCassetteService.ThrowWhenNull(nameof(autoloaderCassetteService));

            // One model per image type, in the order LowLM, LowMAG, MediumMAG, HighMAG.
            // GetImageLabelForType indexes the task's preset dictionary, so a type missing from it
            // throws KeyNotFoundException here.
            ImageDataModelCollection = new List<IPrepareImageShiftCalibrationImageDataModel>
            {
                prepareImageShiftCalibrationImageDataModelFactory.Create(PrepareImageShiftCalibrationImageType.LowLM, GetImageLabelForType(PrepareImageShiftCalibrationImageType.LowLM)),
                prepareImageShiftCalibrationImageDataModelFactory.Create(PrepareImageShiftCalibrationImageType.LowMAG, GetImageLabelForType(PrepareImageShiftCalibrationImageType.LowMAG)),
                prepareImageShiftCalibrationImageDataModelFactory.Create(PrepareImageShiftCalibrationImageType.MediumMAG, GetImageLabelForType(PrepareImageShiftCalibrationImageType.MediumMAG)),
                prepareImageShiftCalibrationImageDataModelFactory.Create(PrepareImageShiftCalibrationImageType.HighMAG, GetImageLabelForType(PrepareImageShiftCalibrationImageType.HighMAG)),
            };

            // Starts as startable; later values come only from Task_ExecutionStatusChange.
            CanStart = true;

            // Handlers are attached last, so image and optics events always find the populated
            // ImageDataModelCollection.
            SubscribeToEvents();
        }

        /// <summary>
        /// Called when image acquisition is starts/ends.
        /// </summary>
        public event EventHandler<PrepareImageShiftCalibrationAcquisitionEventArgs> AcquisitionInProgressChanged;

        /// <summary>
        /// Navigation lock/unlock event handler.
        /// </summary>
        public event EventHandler<NavigationLockState> NavigationLockUpdated;

        /// <summary>
        /// Execution status is updated event handler.
        /// </summary>
        public event EventHandler ExecutionStatusUpdated;

        /// <summary>
        /// Calibration complete event handler.
        /// </summary>
        public event EventHandler CalibrationCompleted;

        /// <summary>
        /// Acquire images without storing calibrations event handler.
        /// </summary>
        public event EventHandler AcquireImagesWithoutStoringCalibrations;

        /// <summary>
        /// Can task be started.
        /// </summary>
        public bool CanStart { get; private set; }

        /// <summary>
        /// Can task be stopped.
        /// </summary>
        public bool CanStop { get; private set; }

        /// <summary>
        /// Can task be resumed.
        /// </summary>
        public bool CanResume { get; private set; }

        /// <summary>
        /// Was the calibration not stored after acquisition.
        /// </summary>
        public bool CalibrationNotStoredAfterAcquisition => _prepareImageShiftCalibrationTask.CalibrationNotStoredAfterAcquisition;

        /// <summary>
        /// Gets the pre-defined list of low and high ImageDataModel instances.
        /// </summary>
        public IReadOnlyList<IPrepareImageShiftCalibrationImageDataModel> ImageDataModelCollection { get; }

        /// <summary>
        /// Performs the automatic eucentric function.
        /// </summary>
        /// <returns>An asynchronous Task with no value.</returns>
        public async Task PerformAutoEucentricAutoFunctionAsync()
        {
            // Always runs at LowMAG with auto-eucentric enabled; any exception is logged inside
            // PerformAutoEucentricAutoFunction, so this await does not fault from the task's
            // Execute.
            await PerformActionWithNavigationLock(() =>
                PerformAutoEucentricAutoFunction(PrepareImageShiftCalibrationImageType.LowMAG));
        }

        /// <summary>
        /// Stores the image shifts.
        /// </summary>
        /// <param name="featurePositionsPerImage">Feature positions for each image.</param>
        /// <returns>An asynchronous Task with no value.</returns>
        public async Task StoreImageShiftsAsync(IDictionary<PrepareImageShiftCalibrationImageType, PointD> featurePositionsPerImage)
        {
            // Storing runs on the thread pool; failures are reported through the status service
            // and logged rather than rethrown.
            await PerformActionWithNavigationLock(() => Task.Run(() => StoreImageShiftCalibrations(featurePositionsPerImage)));
        }

        /// <summary>
        /// Acquires all images.
        /// </summary>
        /// <returns>An asynchronous Task with no value.</returns>
        public async Task AcquireAllImagesAsync()
        {
            // When the atlas already provides the LowLM image, acquisition starts at LowMAG;
            // otherwise it starts at LowLM.
            await PerformActionWithNavigationLock(() =>
                AcquireImagesForTypeProvided(_atlasImageLoaded
                ? PrepareImageShiftCalibrationImageType.LowMAG
                : PrepareImageShiftCalibrationImageType.LowLM));
        }

        /// <summary>
        /// Resets image shift calibrations.
        /// </summary>
        /// <returns>An asynchronous Task with no value.</returns>
        public async Task ResetImageShiftCalibrationAsync()
        {
            // Unlike the store path, ResetCalibrations has no catch, so a failure unlocks
            // navigation in the finally block and then propagates to the caller of this method.
            await PerformActionWithNavigationLock(async () =>
            {
                await Task.Run(ResetCalibrations);
            });
        }

        /// <summary>
        /// Moves stage to user selected position.
        /// </summary>
        /// <param name="locationOnImage">Requested location on image.</param>
        /// <param name="imageType">Requested image type.</param>
        /// <returns>An asynchronous Task with no value.</returns>
        public async Task MoveStageAsync(Point locationOnImage, PrepareImageShiftCalibrationImageType imageType)
        {
            // First throws InvalidOperationException if no model has the requested type; the
            // constructor creates all four types, so it only fails for other values. Only the X
            // and Y axes are moved.
            await PerformActionWithNavigationLock(() => Task.Run(() => _moveStageOperations.MoveStageHere(ImageDataModelCollection.First(x => x.ImageType == imageType).MicroscopeImage,
                locationOnImage,
                StageAxisMask.X | StageAxisMask.Y)));
        }

        /// <summary>
        /// Moves stage to user selected position and acquires.
        /// </summary>
        /// <param name="locationOnImage">Location on image.</param>
        /// <param name="imageType">Requested image type.</param>
        /// <returns>An asynchronous Task with no value.</returns>
        public async Task MoveStageAndAcquireAsync(Point locationOnImage, PrepareImageShiftCalibrationImageType imageType)
        {
            // The callback passed to MoveStageHere starts a fine-tuning acquisition of the same
            // image type.
            await PerformActionWithNavigationLock(() => Task.Run(() => _moveStageOperations.MoveStageHere(ImageDataModelCollection.First(x => x.ImageType == imageType).MicroscopeImage,
                locationOnImage,
                StageAxisMask.X | StageAxisMask.Y,
                () =>
                {
                    // The acquisition task is not awaited. SafeFireAndForget lets the callback
                    // return at once, so the navigation lock does not span the acquisition.
                    var acquisitionTask = AcquireImagesForTypeProvided(imageType, true);
                    acquisitionTask.SafeFireAndForget();
                })));
        }

        /// <summary>
        /// Resume execution.
        /// </summary>
        public void Resume()
        {
            _prepareImageShiftCalibrationTask.Resume();
        }

        /// <summary>
        /// Stop.
        /// </summary>
        public void Stop()
        {
            _prepareImageShiftCalibrationTask.Stop();
        }

        /// <summary>
        /// Imports the atlas if available.
        /// </summary>
        public void ImportAtlasIfAvailable()
        {
            // After a store, a reset or a LowLM acquisition, the atlas is no longer consulted, so
            // the LowLM image the user now has is kept.
            if (!_atlasImageShouldBeLoaded)
            {
                return;
            }

            bool timeIsOutdated = false;
            var slotImportDto = _atlasDataImportService.GetLoadedSlot();
            // An atlas counts as available when the loaded slot carries a SlotAtlas entry. Without
            // one, both the loaded flag and the task's LowLM image are cleared below.
            var imageIsAvailable = slotImportDto.SlotAtlas != null;

            //If the Atlas time is before the SampleLoader update time, then it is outdated
            if (imageIsAvailable && _sampleLoaderUpdatedDateTime.HasValue)
            {
                // Example: an atlas acquired at 10:00 and a loader update at 10:05 give Compare <
                // 0, so the atlas is outdated. An atlas acquired at 10:10 is accepted.
                timeIsOutdated = DateTime.Compare(slotImportDto.SlotAtlas.AcquisitionDateTime, _sampleLoaderUpdatedDateTime.Value) < 0;
            }

            _atlasImageLoaded = imageIsAvailable && !timeIsOutdated;

            // Assigning null when rejected replaces any earlier atlas image on the task, so a
            // stale LowLM image does not survive a later import.
            _prepareImageShiftCalibrationTask.LowLMImage = _atlasImageLoaded
                ? _atlasDataImportService.GetAtlasImage(slotImportDto.SlotAtlasLocationReference, false)
                : null;
        }

        /// <summary>
        /// Locks navigation for the whole duration of the action. If the action throws, navigation
        /// is still unlocked. The wrapped private methods catch and log their own exceptions, but
        /// MoveStage and ResetCalibrations do not.
        /// </summary>
        private async Task PerformActionWithNavigationLock(Func<Task> actionToBePerformed)
        {
            // Subscribers see Locked before the action starts. With no subscriber, the
            // null-conditional call skips notification but the action still runs.
            NavigationLockUpdated?.Invoke(this, NavigationLockState.Locked);
            try
            {
                await actionToBePerformed();
            }
            finally
            {
                // Unlocked is raised in finally, so it pairs with every Locked even when the
                // awaited action throws.
                NavigationLockUpdated?.Invoke(this, NavigationLockState.Unlocked);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. The status service is cleared first, so messages from
        /// earlier operations do not mix with this one.
        /// </summary>
        private void StoreImageShiftCalibrations(IDictionary<PrepareImageShiftCalibrationImageType, PointD> featurePositionsPerImage)
        {
            try
            {
                _statusUpdateService.ClearStatus();
                _statusUpdateService.ReportMessage(Resources.StoreImageShiftCalibration_StoreMessage);
                _prepareImageShiftCalibrationTask.StoreCalibration(featurePositionsPerImage);
                _statusUpdateService.ReportStatus(Resources.StoreImageShiftCalibration_StoreSuccessfulMessage);
                // These flags are cleared only after StoreCalibration succeeds, so a failed store
                // leaves atlas handling as it was.
                _atlasImageShouldBeLoaded = false;
                _atlasImageLoaded = false;
            }
            catch (Exception exception)
            {
                // Only the exception message is logged; the exception is swallowed, so
                // StoreImageShiftsAsync completes normally after a failure.
                _statusUpdateService.ReportError(Resources.StoreImageShiftCalibration_StoreFailedMessage, null, true);
                _log.Developer2.Error($"Error when storing image shifts calibration: {exception.Message}");
            }
        }

        /// <summary>
        /// Mirrors the store sequence but without a catch. An exception from ResetCalibration skips
        /// the success status and leaves the atlas flags unchanged.
        /// </summary>
        private void ResetCalibrations()
        {
            _statusUpdateService.ClearStatus();
            _statusUpdateService.ReportMessage(Resources.ResetImageShiftCalibration_ResetMessage);
            _prepareImageShiftCalibrationTask.ResetCalibration();
            _statusUpdateService.ReportStatus(Resources.ResetImageShiftCalibration_ResetSuccessfulMessage);
            _atlasImageShouldBeLoaded = false;
            _atlasImageLoaded = false;
        }

        /// <summary>
        /// Exceptions from Execute are caught and logged, so both the awaited path and the
        /// fire-and-forget path in MoveStageAndAcquireAsync finish without faulting.
        /// </summary>
        private async Task AcquireImagesForTypeProvided(PrepareImageShiftCalibrationImageType imageType, bool fineTuning = false)
        {
            try
            {
                await Task.Run(() =>
                {
                    // All three settings are rewritten on the shared task before every Execute, so
                    // AutoEucentricEnabled left true by an auto-eucentric run does not carry into
                    // this acquisition.
                    _prepareImageShiftCalibrationTask.SelectedImageType = imageType;
                    _prepareImageShiftCalibrationTask.AutoEucentricEnabled = false;
                    _prepareImageShiftCalibrationTask.FineTuning = fineTuning;
                    _prepareImageShiftCalibrationTask.Execute();

                    // Once LowLM has been acquired directly, the atlas image is abandoned, and
                    // later imports are skipped through _atlasImageShouldBeLoaded.
                    if (imageType == PrepareImageShiftCalibrationImageType.LowLM)
                    {
                        _atlasImageShouldBeLoaded = false;
                        _atlasImageLoaded = false;
                    }
                });
            }
            catch (Exception exception)
            {
                _log.Developer2.Error($"Error when acquiring image: {exception.Message}");
            }
        }

        /// <summary>
        /// Shares the calibration task with the acquisition path and differs only in enabling
        /// auto-eucentric before Execute.
        /// </summary>
        private async Task PerformAutoEucentricAutoFunction(PrepareImageShiftCalibrationImageType imageType)
        {
            try
            {
                await Task.Run(() =>
                {
                    _prepareImageShiftCalibrationTask.SelectedImageType = imageType;
                    // FineTuning is not written here, so Execute sees whatever value the last
                    // acquisition left on the task.
                    _prepareImageShiftCalibrationTask.AutoEucentricEnabled = true;
                    _prepareImageShiftCalibrationTask.Execute();
                });
            }
            catch (Exception exception)
            {
                _log.Developer2.Error($"Error performing auto eucentric function: {exception.Message}");
            }
        }

        /// <summary>
        /// Called from optics events, which can fire on any thread the optics service uses; labels
        /// are rewritten in place on the existing models.
        /// </summary>
        private void UpdateImageDescriptions()
        {
            foreach (var imageDataModel in ImageDataModelCollection)
            {
                imageDataModel.Label = GetImageLabelForType(imageDataModel.ImageType);
            }
        }

        private string GetImageLabelForType(PrepareImageShiftCalibrationImageType imageType)
        {
            var presets = _prepareImageShiftCalibrationTask.GetPresetsPerImageType();
            // The dictionary indexer throws KeyNotFoundException for an image type without a
            // preset.
            var presetName = presets[imageType];

            var magnification = _opticsSettingsService.GetCurrentMagnification(presetName);
            // Example: preset "P" with magnification 5000 gives "P (5000X)"; with no magnification
            // it gives "P". A null preset name with no magnification yields an empty string.
            return (!magnification.HasValue ? presetName : $"{presetName} ({magnification}X)") ?? string.Empty;
        }

        private void UpdateSampleLoaderUpdateDateTime()
        {
            // Uses local time; the value is compared with the atlas AcquisitionDateTime in
            // ImportAtlasIfAvailable.
            _sampleLoaderUpdatedDateTime = DateTime.Now;
        }

        private void SubscribeToEvents()
        {
            _prepareImageShiftCalibrationTask.MicroscopeImageUpdated += Task_MicroscopeImageUpdated;
            _prepareImageShiftCalibrationTask.AcquisitionInProgressChanged += Task_AcquisitionInProgressChanged;
            _prepareImageShiftCalibrationTask.ExecutionStatusChange += Task_ExecutionStatusChange;
            _prepareImageShiftCalibrationTask.CalibrationStorageCompleted += Task_CalibrationStorageCompleted;
            _prepareImageShiftCalibrationTask.AcquireImagesWithoutStoringCalibrations += OnAcquireImagesWithoutStoringCalibrations;
            _opticsSettingsService.OpticsModified += OpticsSettingsService_OpticsModified;
            _opticsSettingsService.OpticsSettingsChanged += OpticsSettingsService_OpticsSettingsChanged;
            _autoloaderCassetteService.AutoloaderCassetteSlotsUpdated += AutoloaderCassetteService_AutoloaderCassetteSlotsUpdated;
            _autoloaderCassetteService.SemiAutoloaderCassetteStateUpdated += AutoloaderCassetteService_SemiAutoloaderCassetteStateUpdated;
        }

        private void UnsubscribeFromEvents()
        {
            _prepareImageShiftCalibrationTask.MicroscopeImageUpdated -= Task_MicroscopeImageUpdated;
            _prepareImageShiftCalibrationTask.AcquisitionInProgressChanged -= Task_AcquisitionInProgressChanged;
            _prepareImageShiftCalibrationTask.ExecutionStatusChange -= Task_ExecutionStatusChange;
            _prepareImageShiftCalibrationTask.AcquireImagesWithoutStoringCalibrations -= OnAcquireImagesWithoutStoringCalibrations;
            _opticsSettingsService.OpticsModified -= OpticsSettingsService_OpticsModified;
            _opticsSettingsService.OpticsSettingsChanged -= OpticsSettingsService_OpticsSettingsChanged;
            _autoloaderCassetteService.AutoloaderCassetteSlotsUpdated -= AutoloaderCassetteService_AutoloaderCassetteSlotsUpdated;
            _autoloaderCassetteService.SemiAutoloaderCassetteStateUpdated -= AutoloaderCassetteService_SemiAutoloaderCassetteStateUpdated;
        }

        /// <summary>
        /// Re-raised with the original sender and arguments rather than with this instance.
        /// </summary>
        private void OnAcquireImagesWithoutStoringCalibrations(object sender, EventArgs eventArgs)
        {
            AcquireImagesWithoutStoringCalibrations?.Invoke(sender, eventArgs);
        }

        /// <summary>
        /// Both loader events stamp the time, so any cassette change makes an earlier atlas count
        /// as outdated.
        /// </summary>
        private void AutoloaderCassetteService_SemiAutoloaderCassetteStateUpdated(object sender, EventArgs e)
        {
            UpdateSampleLoaderUpdateDateTime();
        }

        private void AutoloaderCassetteService_AutoloaderCassetteSlotsUpdated(object sender, IReadOnlyDictionary<int, AutoloaderSlotState> e)
        {
            UpdateSampleLoaderUpdateDateTime();
        }

        /// <summary>
        /// Either optics notification refreshes all four labels, since the magnification in each
        /// label may have changed.
        /// </summary>
        private void OpticsSettingsService_OpticsSettingsChanged(object sender, string e)
        {
            UpdateImageDescriptions();
        }

        private void OpticsSettingsService_OpticsModified(object sender, EventArgs e)
        {
            UpdateImageDescriptions();
        }

        private void Task_CalibrationStorageCompleted(object sender, EventArgs e)
        {
            // Re-raised with this instance as sender, unlike
            // OnAcquireImagesWithoutStoringCalibrations.
            CalibrationCompleted?.Invoke(this, e);
        }

        private void Task_MicroscopeImageUpdated(object sender, PrepareImageShiftCalibrationImageUpdatedEventArgs e)
        {
            // Images whose type has no model are ignored. For a matching type, the model's
            // MicroscopeImage is replaced with the new image.
            if (ImageDataModelCollection.FirstOrDefault(x => x.ImageType == e.AcquiredImageType) != null)
            {
                ImageDataModelCollection.First(x => x.ImageType == e.AcquiredImageType).MicroscopeImage = e.Image;
            }
        }

        private void Task_ExecutionStatusChange(object sender, EventArgs<TaskExecutionStatus> e)
        {
            // Maps task status to command availability: Ready and Error allow only start;
            // Executing and Paused allow stop and resume; Completed and Stopping allow only stop;
            // Aborted allows nothing.
            switch (e.Data)
            {
                case TaskExecutionStatus.Ready:
                case TaskExecutionStatus.Error:
                    CanStart = true;
                    CanResume = CanStop = false;
                    break;
                case TaskExecutionStatus.Executing:
                case TaskExecutionStatus.Paused:
                    CanStart = false;
                    CanResume = CanStop = true;
                    break;
                case TaskExecutionStatus.Completed:
                case TaskExecutionStatus.Stopping:
                    CanStart = CanResume = false;
                    CanStop = true;
                    break;
                case TaskExecutionStatus.Aborted:
                    CanStart = CanResume = CanStop = false;
                    break;
                default:
                    // An unlisted status throws before ExecutionStatusUpdated is raised, so
                    // subscribers are not notified for it.
                    throw new ArgumentOutOfRangeException();
            }

            // Raised after all three flags are set, so handlers read a consistent CanStart,
            // CanStop and CanResume.
            ExecutionStatusUpdated?.Invoke(this, EventArgs.Empty);
        }

        private void Task_AcquisitionInProgressChanged(object sender, PrepareImageShiftCalibrationAcquisitionEventArgs e)
        {
            AcquisitionInProgressChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Repeated calls do nothing after the first. Handlers are removed only on the explicit
        /// Dispose path, because there is no finalizer that passes false.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            if (_isDisposed)
            {
                return;
            }

            if (isDisposing)
            {
                UnsubscribeFromEvents();
            }

            _isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            // Keeps the standard dispose pattern; with no finalizer declared here, it only matters
            // for derived types that add one.
            GC.SuppressFinalize(this);
        }
    }
}
