/*
 * Presents a four-image calibration workflow on top of a shared task object: the LowLm, HighLm,
 * LowSa and HighSa images each get their own image view model, and the commands forward
 * acquisition, resume, stop, auto-eucentric, store and reset requests to that task. Events from
 * the task, the instrument lock service, the tutorial window service and the image view models
 * feed back into property-change and CanExecute notifications. Markers become visible only once
 * every image holds a microscope image. Storing sends one marker position per image type. The
 * event handlers are attached and detached as a pair tied to this view model's disposal.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Applications.SciencesAppsShared.GeneralTem.Common.Types;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Interactivity;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.PrepareAndCalibrateImageShifts;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.Drawing.ViewModels;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.InfrastructureWpf.Behaviors;
using Applications.SciencesAppsShared.InfrastructureWpf.Interactivity;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.Services;
using Rendario.Drawing;
using Microsoft.Practices.ObjectBuilder2;
using Prism.Interactivity.InteractionRequest;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels
{
    public class PrepareAndCalibrateImageShiftsTaskViewModel : ActiveAwareViewModelBaseWithImage
    {
        // --- FIELDS ---
        private readonly IDirectoryHelper _directoryHelper;
        private readonly IPrepareAndCalibrateImageShiftsTask _prepareAndCalibrateImageShiftsTask;
        private readonly IInstrumentLockService _instrumentLockService;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IStartupManager _startupManager;
        /// <summary>
        /// One view model per image type; each is created in the constructor and registered for
        /// disposal with this view model.
        /// </summary>
        private PrepareAndCalibrateImageShiftsImageViewModel _lowLmImage;
        private PrepareAndCalibrateImageShiftsImageViewModel _highLmImage;
        private PrepareAndCalibrateImageShiftsImageViewModel _lowSaImage;
        private PrepareAndCalibrateImageShiftsImageViewModel _highSaImage;
        /// <summary>
        /// Raises the tutorial window's Closed event and is passed into each tutorial notification.
        /// </summary>
        private readonly INonModalDialogWindowStateService _nonModalDialogWindowStateService;

        // --- PROPERTIES ---
        public InteractionRequest<ImageShiftCalibrationTutorialNotification> ShowTutorialInteractionRequest { get; }
        public InteractionRequest<MessageBoxNotification> ConfirmAcquireImagesInteractionRequest { get; }
        public InteractionRequest<MessageBoxNotification> ConfirmCalibrationResetInteractionRequest { get; }

        /// <summary>
        /// Has no change notification; ShowTutorial and OnTutorialWindowClosed refresh
        /// ShowTutorialCommand by hand after changing it.
        /// </summary>
        public bool CanOpenTutorial { get; set; }

        // COMMANDS
        public IRelayCommand ShowTutorialCommand { get; set; }
        public IAsyncRelayCommand AcquireAllImagesCommand { get; set; }
        public IRelayCommand ResumeCommand { get; set; }
        public IRelayCommand StopCommand { get; set; }
        public IAsyncRelayCommand AutoEucentricCommand { get; }
        public IAsyncRelayCommand StoreCalibrationCommand { get; }
        public IAsyncRelayCommand ResetCalibrationCommand { get; }
        public string RibbonHeader
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Auto-eucentric needs only the LowLm image to be acquired; the other three images may
        /// still be empty.
        /// </summary>
        public bool CanPerformAutoEucentric => _lowLmImage.ImageDataModel.MicroscopeImage != null && CanStartExecution;

        /// <summary>
        /// These read the task's live state, and bindings learn of changes only when
        /// Task_ExecutionStatusUpdated raises PropertyChanged for them.
        /// </summary>
        public bool CanStartExecution => _prepareAndCalibrateImageShiftsTask.CanStart;
        public bool CanStop => _prepareAndCalibrateImageShiftsTask.CanStop;
        public bool CanResume => _prepareAndCalibrateImageShiftsTask.CanResume;
        /// <summary>
        /// Changing the selection re-evaluates every command, because availability can depend on
        /// which image is shown.
        /// </summary>
        public PrepareAndCalibrateImageShiftsImageViewModel SelectedImage
        {
            get { return GetProperty<PrepareAndCalibrateImageShiftsImageViewModel>(); }
            set
            {
                SetProperty(value);
                RaiseCanExecuteChangedForAllCommands();
            }
        }

        /// <summary>
        /// True only when all four images carry a marker; this gates StoreCalibrationCommand. The
        /// command re-checks it whenever any image raises PropertyChanged.
        /// </summary>
        public bool AreAllImageShiftsDefined => ImageCollection.All(x => x.MarkerPoint.HasValue);
        public ObservableCollection<PrepareAndCalibrateImageShiftsImageViewModel> ImageCollection { get; }
        /// <summary>
        /// Queried on every read; InstrumentLockServiceOnLockStateChanged tells bindings to re-read
        /// it.
        /// </summary>
        public bool IsInstrumentLocked => _instrumentLockService.IsLocked();

        // --- CONSTRUCTORS ---
        public PrepareAndCalibrateImageShiftsTaskViewModel(
            SynchronizationContext synchronizationContext,
            IPrepareAndCalibrateImageShiftsTask prepareAndCalibrateImageShiftsTask,
            IImageExporter imageExporter,
            IInstrumentLockService instrumentLockService,
            IDirectoryHelper directoryHelper,
            INonModalDialogWindowStateService nonModalDialogWindowStateService,
            IStatusUpdateService statusUpdateService,
            IStartupManager startupManager)
            : base(synchronizationContext, imageExporter)
        {
            // ThrowWhenNull hands back the argument, so checking and storing happen in one step.
            _prepareAndCalibrateImageShiftsTask = prepareAndCalibrateImageShiftsTask.ThrowWhenNull();
            imageExporter.ThrowWhenNull();
            _instrumentLockService = instrumentLockService.ThrowWhenNull();
            _directoryHelper = directoryHelper.ThrowWhenNull();
            _statusUpdateService = statusUpdateService.ThrowWhenNull();
            _startupManager = startupManager.ThrowWhenNull();

            // All four image view models share the same task and lock service instances, so task
            // events reach each of them as well as this view model.
            _lowLmImage = Disposable(new PrepareAndCalibrateImageShiftsImageViewModel(synchronizationContext, prepareAndCalibrateImageShiftsTask, instrumentLockService, PrepareImageShiftCalibrationImageType.LowLm));
            _highLmImage = Disposable(new PrepareAndCalibrateImageShiftsImageViewModel(synchronizationContext, prepareAndCalibrateImageShiftsTask, instrumentLockService, PrepareImageShiftCalibrationImageType.HighLm));
            _lowSaImage = Disposable(new PrepareAndCalibrateImageShiftsImageViewModel(synchronizationContext, prepareAndCalibrateImageShiftsTask, instrumentLockService, PrepareImageShiftCalibrationImageType.LowSa));
            _highSaImage = Disposable(new PrepareAndCalibrateImageShiftsImageViewModel(synchronizationContext, prepareAndCalibrateImageShiftsTask, instrumentLockService, PrepareImageShiftCalibrationImageType.HighSa));

            // This collection drives the all-images checks, the marker toggling and the
            // PropertyChanged subscriptions, so it must be filled before DisposableAction runs
            // below.
            ImageCollection = new ObservableCollection<PrepareAndCalibrateImageShiftsImageViewModel> { _lowLmImage, _highLmImage, _lowSaImage, _highSaImage };
            // Acquire, auto-eucentric, store and reset are tied to the instrument lock service;
            // resume, stop and the tutorial are not.
            AcquireAllImagesCommand = CreateCommand(AcquireAllImagesAsync, () => CanStartExecution).WithLockService(_instrumentLockService);
            ResumeCommand = CreateCommand(_prepareAndCalibrateImageShiftsTask.Resume, () => CanResume);
            StopCommand = CreateCommand(_prepareAndCalibrateImageShiftsTask.Stop, () => CanStop);
            ShowTutorialCommand = CreateCommand(ShowTutorial, () => CanOpenTutorial);
            AutoEucentricCommand = CreateCommand(AcquireAutoEucentricAsync, () => CanPerformAutoEucentric).WithLockService(_instrumentLockService);
            // Marker positions are collected when the command executes, not when it is created, so
            // the latest marker placement is stored.
            StoreCalibrationCommand = CreateCommand(() => _prepareAndCalibrateImageShiftsTask.StoreImageShiftsAsync(GetFeaturePositionsPerImage()), () => AreAllImageShiftsDefined).WithLockService(_instrumentLockService);
            // Reset is always enabled; the confirmation dialog inside ResetCalibrationAsync is its
            // only guard.
            ResetCalibrationCommand = CreateCommand(ResetCalibrationAsync, () => true).WithLockService(_instrumentLockService);
            RibbonHeader = Resources.PrepareCalibrationRibbonGroupView_Header;
            ShowTutorialInteractionRequest = new InteractionRequest<ImageShiftCalibrationTutorialNotification>();
            ConfirmAcquireImagesInteractionRequest = new InteractionRequest<MessageBoxNotification>();
            ConfirmCalibrationResetInteractionRequest = new InteractionRequest<MessageBoxNotification>();

            _nonModalDialogWindowStateService = nonModalDialogWindowStateService;
            CanOpenTutorial = true;

            // Subscribe and unsubscribe are passed as a pair; both iterate ImageCollection, so it
            // must not change between them or some handlers would stay attached.
            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);

            OnDispose(() =>
            {
                SelectedImage.TryDispose();
            });
        }

        // --- METHODS ---
        private void OnTutorialWindowClosed(object sender, EventArgs e)
        {
            // Counterpart to ShowTutorial: re-enables the tutorial command once the non-modal
            // tutorial window closes.
            CanOpenTutorial = true;
            ShowTutorialCommand.RaiseCanExecuteChanged();
        }

        private Task AcquireAllImagesAsync()
        {
            return _prepareAndCalibrateImageShiftsTask.AcquireAllImagesAsync();
        }

        /// <summary>
        /// Reads UserResponse directly after Raise, so the confirmation handler must set the
        /// response before Raise returns. Any answer other than Yes, including none, skips the
        /// reset and reports an aborted status.
        /// </summary>
        private async Task ResetCalibrationAsync()
        {
            var interaction = new MessageBoxNotification()
            {
                Title = Resources.ImageShiftCalibrationPopup_Title,
                Content = Resources.ResetImageShiftCalibrationPopup_Content,
                AllowedUserResponses = MessageBoxButton.YesNo,
            };

            ConfirmCalibrationResetInteractionRequest.Raise(interaction);

            if (interaction.UserResponse == MessageBoxResult.Yes)
            {
                await _prepareAndCalibrateImageShiftsTask.ResetImageShiftCalibrationAsync();
                return;
            }

            _statusUpdateService.ReportStatus(Resources.ResetImageShiftCalibration_ResetAbortedMessage);
        }

        private Task AcquireAutoEucentricAsync()
        {
            return _prepareAndCalibrateImageShiftsTask.PerformAutoEucentricAutoFunctionAsync();
        }

        private void ShowTutorial()
        {
            // Disabled before the window is raised, so a second click cannot open another tutorial
            // while one is open.
            CanOpenTutorial = false;
            ShowTutorialCommand.RaiseCanExecuteChanged();

            var notification = new ImageShiftCalibrationTutorialNotification(SynchronizationContext, _directoryHelper, _nonModalDialogWindowStateService);
            ShowTutorialInteractionRequest.Raise(notification);
        }

        /// <summary>
        /// An image without a marker is sent as PointD.Empty. The store command is gated on all
        /// markers being present, so this happens only if a marker is cleared between that check
        /// and execution.
        /// </summary>
        private IDictionary<PrepareImageShiftCalibrationImageType, PointD> GetFeaturePositionsPerImage()
        {
            return new Dictionary<PrepareImageShiftCalibrationImageType, PointD>
            {
                {PrepareImageShiftCalibrationImageType.HighSa, _highSaImage.MarkerPoint ?? PointD.Empty},
                {PrepareImageShiftCalibrationImageType.LowSa, _lowSaImage.MarkerPoint ?? PointD.Empty},
                {PrepareImageShiftCalibrationImageType.HighLm, _highLmImage.MarkerPoint ?? PointD.Empty},
                {PrepareImageShiftCalibrationImageType.LowLm, _lowLmImage.MarkerPoint ?? PointD.Empty},
            };
        }

        /// <summary>
        /// All or nothing: for example, with three of four images acquired, all four markers are
        /// hidden until the last image arrives.
        /// </summary>
        private void EnableMarkersIfAllImagesAcquired()
        {
            if (ImageCollection.All(x => x.ImageDataModel.MicroscopeImage != null))
            {
                ImageCollection.ForEach(x => x.ShowMarker = true);
                return;
            }

            ImageCollection.ForEach(x => x.ShowMarker = false);
        }

        private void Task_NavigationLockUpdated(object sender, Applications.SciencesAppsShared.General.UserInterface.Constants.NavigationLockState e)
        {
            // Only LockedForUser counts as running; any other lock state clears IsRunning.
            IsRunning = e == Applications.SciencesAppsShared.General.UserInterface.Constants.NavigationLockState.LockedForUser;
        }

        private void InstrumentLockServiceOnLockStateChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(IsInstrumentLocked));
        }

        /// <summary>
        /// Any property change on any image refreshes every command. For example, placing the last
        /// missing marker enables StoreCalibrationCommand through this path.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaiseCanExecuteChangedForAllCommands();
        }

        private void OnAcquireImagesWithoutStoringCalibrations(object sender, EventArgs args)
        {
            // Posted without waiting, so the task's event handler returns immediately while the
            // dialog is shown on the synchronization context. Yes resumes the task; any other
            // answer stops it.
            Post(() =>
            {
                var interaction = new MessageBoxNotification()
                {
                    Title = Resources.ImageShiftCalibrationPopup_Title,
                    Content = Resources.PrepareCalibrationAcquireImageWhenNoStoredCalibration_Content,
                    AllowedUserResponses = MessageBoxButton.YesNo,
                };

                ConfirmAcquireImagesInteractionRequest.Raise(interaction);

                if (interaction.UserResponse == MessageBoxResult.Yes)
                {
                    ResumeCommand.Execute();
                    return;
                }

                StopCommand.Execute();
            }, waitForCompletion: false);
        }

        /// <summary>
        /// Base-class commands are refreshed first, then the six commands of this class;
        /// ShowTutorialCommand is refreshed separately in the tutorial handlers.
        /// </summary>
        private void RaiseCanExecuteChangedForAllCommands()
        {
            RaiseCanExecuteChangedForAllBaseCommands();

            AcquireAllImagesCommand.RaiseCanExecuteChanged();
            ResumeCommand.RaiseCanExecuteChanged();
            StopCommand.RaiseCanExecuteChanged();
            AutoEucentricCommand.RaiseCanExecuteChanged();
            ResetCalibrationCommand.RaiseCanExecuteChanged();
            StoreCalibrationCommand.RaiseCanExecuteChanged();
        }

        #region Event subscription methods

        private void SubscribeToEvents()
        {
            _nonModalDialogWindowStateService.Closed += OnTutorialWindowClosed;
            // Attaches only to the images present at subscription time.
            ImageCollection.ForEach(x => x.PropertyChanged += OnPropertyChanged);
            _instrumentLockService.LockStateChanged += InstrumentLockServiceOnLockStateChanged;
            _prepareAndCalibrateImageShiftsTask.NavigationLockUpdated += Task_NavigationLockUpdated;
            _prepareAndCalibrateImageShiftsTask.ExecutionStatusUpdated += Task_ExecutionStatusUpdated;
            _prepareAndCalibrateImageShiftsTask.AcquireImagesWithoutStoringCalibrations += OnAcquireImagesWithoutStoringCalibrations;
        }

        private void UnsubscribeFromEvents()
        {
            _nonModalDialogWindowStateService.Closed -= OnTutorialWindowClosed;
            ImageCollection.ForEach(x => x.PropertyChanged -= OnPropertyChanged);
            _instrumentLockService.LockStateChanged -= InstrumentLockServiceOnLockStateChanged;
            _prepareAndCalibrateImageShiftsTask.NavigationLockUpdated -= Task_NavigationLockUpdated;
            _prepareAndCalibrateImageShiftsTask.ExecutionStatusUpdated -= Task_ExecutionStatusUpdated;
            _prepareAndCalibrateImageShiftsTask.AcquireImagesWithoutStoringCalibrations -= OnAcquireImagesWithoutStoringCalibrations;
        }

        #endregion

        /// <summary>
        /// Property notifications are raised first, then CanExecute changes, then marker
        /// visibility, which depends on the images' acquisition state.
        /// </summary>
        private void Task_ExecutionStatusUpdated(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(CanStartExecution));
            RaisePropertyChanged(nameof(CanResume));
            RaisePropertyChanged(nameof(CanStop));

            RaiseCanExecuteChangedForAllCommands();

            EnableMarkersIfAllImagesAcquired();
        }

        // --- OVERRIDES ---
        protected override void OnIsActiveChanged()
        {
            base.OnIsActiveChanged();

            // The atlas import runs only on activation after startup has finished. The else branch
            // covers deactivation and activation during startup, and reports unstored calibrations
            // in both cases.
            if (IsActive && !_startupManager.IsInitializing)
            {
                _prepareAndCalibrateImageShiftsTask.ImportAtlasIfAvailable();

                RaiseCanExecuteChangedForAllCommands();
            }
            else if (_prepareAndCalibrateImageShiftsTask.CalibrationNotStoredAfterAcquisition)
            {

                _statusUpdateService.ReportNotification("Newest calibrations were not stored.");
            }
        }
    }
}
