/*
 * Binds a camera selection, a preset selection and optics settings to an acquisition task of type
 * T, and exposes the commands and computed flags a WPF ribbon uses to pick which exposure settings
 * group to show. SubscribeToEvents wires events from the task, its image view, the preset and
 * camera selections and the optics settings, and UnsubscribeFromEvents removes the same handlers.
 * The handlers copy lock and acquisition state into properties, raise change notifications and
 * refresh command availability. The visibility flags are computed, not stored, so
 * ResetCameraSettingsRibbonGroupVisibilityProperties has to run whenever the active state, the
 * preset or the selected camera changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Applications.SciencesAppsShared.General.UserInterface;
using Applications.SciencesAppsShared.General.UserInterface.Constants;
using Applications.SciencesAppsShared.General.UserInterface.ViewModels.AcquisitionAndOpticsSettings;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Services;
using Task = System.Threading.Tasks.Task;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    /// <inheritdoc cref="IAcquisitionAndOpticsSettingsViewModel"/>
    public abstract partial class AcquisitionAndOpticsSettingsViewModelBase<T> : ActiveAwareViewModelBaseWithImage, IAcquisitionAndOpticsSettingsViewModel, IImageViewOperationsViewModel where T : UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces.IAcquisitionsAndOpticsSettingsTask
    {
        /// <summary>
        /// Decides whether the camera fractions input is hidden, which switches the ribbon between
        /// the generic exposure group and the camera-specific groups.
        /// </summary>
        private readonly IMicroscopeSettingsInputOptionsService _inputOptionsService;
        /// <summary>
        /// Every camera flag is false while the view model is inactive, whatever cameras the
        /// selection holds.
        /// </summary>
        public bool IsFalconCameraActive => IsActive && CameraSelection.FalconEcCamera != null;
        /// <summary>
        /// The &amp;&amp; short-circuit keeps FalconEcCamera from being dereferenced when the
        /// camera is absent or the view model is inactive; the Ceta F flag below works the same
        /// way.
        /// </summary>
        public bool IsFalconCameraActiveAndFractionsEnabled => IsFalconCameraActive && CameraSelection.FalconEcCamera.CameraState.FractionsEnabled;
        public bool IsCetaFCameraActiveAndFractionsEnabled => IsCetaFCameraActive && CameraSelection.CetaFCamera.CameraState.FractionsEnabled;
        public bool IsBioQuantumCameraActive => IsActive && CameraSelection.BioQuantumCamera != null;
        public bool IsCetaCameraActive => IsActive && CameraSelection.CetaCamera != null;
        public bool IsCetaFCameraActive => IsActive && CameraSelection.CetaFCamera != null;
        /// <summary>
        /// While inactive this is false. While active it is true when no Falcon EC, BioQuantum or
        /// Ceta F camera is present, or when the fractions input is hidden. For example, an active
        /// selection holding only a Ceta camera gives true.
        /// </summary>
        public bool IsGenericExposureSettingsRibbonGroupVisibleOverride { get
            {
                if (IsActive)
                {
                    return (CameraSelection.FalconEcCamera == null && CameraSelection.BioQuantumCamera == null && CameraSelection.CetaFCamera == null) || _inputOptionsService.IsHidden(x => x.CameraFractions);
                }
                return false;
            }
        }
        /// <summary>
        /// The camera-specific groups need the fractions input to be visible, so hiding it leaves
        /// only the generic group on screen.
        /// </summary>
        public bool IsFalconECExposureSettingsRibbonGroupVisibleOverride => IsFalconCameraActive && !_inputOptionsService.IsHidden(x => x.CameraFractions);
        public bool IsBioQuantumExposureSettingsRibbonGroupVisibleOverride => IsBioQuantumCameraActive && !_inputOptionsService.IsHidden(x => x.CameraFractions);
        public bool IsCetaFExposureSettingsRibbonGroupVisibleOverride => IsCetaFCameraActive && !_inputOptionsService.IsHidden(x => x.CameraFractions);
        public PresetSelectionViewModel PresetSelection { get; }
        public CameraSelectionViewModel CameraSelection { get; }
        public OpticsSettingsViewModel OpticsSettings { get; }
        public IAsyncRelayCommand AcquireImageCommand { get; }
        public IRelayCommand<Point?> MoveStageCommand { get; }
        public IRelayCommand<Point?> MoveStageAndAcquireCommand { get; }
        public IAsyncRelayCommand PreviewCommand { get; }
        public IRelayCommand MoveToPreviousCommand { get; }
        public IRelayCommand MoveToNextCommand { get; }
        public IRelayCommand LoadIntegratedImageCommand { get; }
        public IRelayCommand ClearDisplayCommand { get; }
        public IRelayCommand ReloadSettingsCommand { get; }
        public T Task { get; }
        public IMicroscopeService MicroscopeService { get; }
        public IStatusUpdateService StatusUpdateService { get; }

        public bool IsImageCenterLocationEnabled { get => GetProperty(); set => SetProperty(value); }

        public bool IsInstrumentLocked { get => GetProperty(); set => SetProperty(value); }

        /// <summary>
        /// Written only from the task's AcquisitionInProgressChanged event through the private
        /// setter.
        /// </summary>
        public bool IsAcquisitionInProgress { get => GetProperty(); private set => SetProperty(value); }
        /// <summary>
        /// Exposure time editing is turned off while plasmon imaging is on, because
        /// OnIsPlasmonImagingChanged sets the exposure itself.
        /// </summary>
        public bool ExposureTimeEnabled => !OpticsSettings.IsPlasmonImaging;

        public void SetActive(bool isActive) => Task.ImageDataView.SetActive(isActive);

        /// <summary>
        /// A null location is ignored and the stage does not move.
        /// </summary>
        public virtual void MoveStage(Point? location)
        {
            if (location.HasValue)
            {
                Task.MoveStageHere(location.Value);
            }
        }

        /// <summary>
        /// Runs the reload-settings and clear-display commands first, then returns the task of the
        /// acquire command, so acquisition starts only after those two have been executed.
        /// </summary>
        public virtual Task PreviewAsync()
        {
            ReloadSettingsCommand.Execute();
            ClearDisplayCommand.Execute();
            return AcquireImageCommand.ExecuteAsync();
        }

        public virtual void MoveStageAndAcquire(Point? point)
        {
            // A null point returns before the camera is reloaded.
            if (point is null) return;
            // Reload is called on the selected camera before its model is passed to the task.
            CameraSelection.SelectedCamera.Reload();
            Task.MoveStageHereAndAcquire(point.Value, CameraSelection.SelectedCamera.CameraModel);
        }

        private void PresetSelection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to SelectedPreset are handled; every other preset property change is
            // ignored.
            if (e.PropertyName.Equals(nameof(PresetSelectionViewModel.SelectedPreset)))
            {
                OnSelectedPresetChanged();
            }
        }

        private void OnIsPlasmonImagingChanged(bool isPlasmonImaging)
        {
            // Turning plasmon imaging on while the camera is in counting mode only reports a
            // notification; the mode itself is left unchanged.
            if (isPlasmonImaging && CameraSelection.SelectedCamera.SelectedCameraMode == DirectDetectionCameraMode.Counting)
            {
                StatusUpdateService.ReportNotification(Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties.Resources.PlasmonImaging_SettingsMessage);
            }

            // Multiplies the exposure when plasmon imaging turns on and divides it when it turns
            // off, so a round trip restores the value. With a factor of 4, 0.5 s becomes 2 s and
            // then 0.5 s again.
            CameraSelection.SelectedCamera.ExposureTime = isPlasmonImaging ? CameraSelection.SelectedCamera.ExposureTime * OpticsSettings.PlasmonImagingExposureTimeFactor : CameraSelection.SelectedCamera.ExposureTime / OpticsSettings.PlasmonImagingExposureTimeFactor;

            RaisePropertyChanged(nameof(ExposureTimeEnabled));
        }

        /// <summary>
        /// Overrides that call this base keep the BioQuantum flag on the optics settings and the
        /// ribbon flags in step with the new preset.
        /// </summary>
        protected virtual void OnSelectedPresetChanged()
        {
            OpticsSettings.IsBioQuantumCameraActive = IsBioQuantumCameraActive;
            ResetCameraSettingsRibbonGroupVisibilityProperties();
        }

        private void ImageDataView_ImageUpdated(object sender, EventArgs e)
        {
            HandleImageDataViewImageUpdated();
        }

        /// <summary>
        /// Makes bound controls re-query the navigation, load and base commands after each image
        /// update.
        /// </summary>
        protected virtual void HandleImageDataViewImageUpdated()
        {
            MoveToPreviousCommand.RaiseCanExecuteChanged();
            MoveToNextCommand.RaiseCanExecuteChanged();
            LoadIntegratedImageCommand.RaiseCanExecuteChanged();
            RaiseCanExecuteChangedForAllBaseCommands();
        }

        /// <summary>
        /// Pushes the new state to the image view and refreshes the ribbon flags. On activation it
        /// also syncs the optics BioQuantum flag and reopens popups that have errors; on
        /// deactivation it closes the popup.
        /// </summary>
        protected override void OnIsActiveChanged()
        {
            base.OnIsActiveChanged();
            Task.ImageDataView.SetActive(IsActive);
            ResetCameraSettingsRibbonGroupVisibilityProperties();
            if (IsActive)
            {
                OpticsSettings.IsBioQuantumCameraActive = IsBioQuantumCameraActive;
                OpenPopupsWithErrors();
            }
            else
            {
                CloseAllPopups();
            }
        }

        private void CloseAllPopups()
        {
            // Does nothing when no camera is selected.
            CameraSelection.SelectedCamera?.ClosePopup();
        }

        private void OpenPopupsWithErrors()
        {
            CameraSelection.SelectedCamera?.OpenPopupIfNecessary();
        }

        /// <summary>
        /// IsRunning is true only while navigation is unlocked.
        /// </summary>
        private void Task_NavigationLockUpdated(object sender, NavigationLockState e) => IsRunning = e == NavigationLockState.Unlocked;

        private void Task_InstrumentLockStateChanged(object sender, bool e) => IsInstrumentLocked = e;

        private void Task_AcquisitionInProgressChanged(object sender, bool e) => IsAcquisitionInProgress = e;

        private void CameraSelectionOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of SelectedCamera goes on to the updates below.
            if (e.PropertyName != nameof(CameraSelection.SelectedCamera))
            {
                return;
            }
            OpticsSettings.IsBioQuantumCameraActive = IsBioQuantumCameraActive;
            ResetCameraSettingsRibbonGroupVisibilityProperties();
            // Runs after the flags are refreshed and dereferences SelectedCamera without a null
            // check.
            CheckSelectedBinningAvailableInNewSelectedCamera();
        }

        /// <summary>
        /// Lists every computed property that depends on camera presence or plasmon imaging; a new
        /// visibility property has to be added here or its binding will go stale.
        /// </summary>
        private void ResetCameraSettingsRibbonGroupVisibilityProperties()
        {
            RaisePropertyChanged(nameof(IsFalconCameraActive));
            RaisePropertyChanged(nameof(IsFalconCameraActiveAndFractionsEnabled));
            RaisePropertyChanged(nameof(IsBioQuantumCameraActive));
            RaisePropertyChanged(nameof(IsCetaCameraActive));
            RaisePropertyChanged(nameof(IsCetaFCameraActive));
            RaisePropertyChanged(nameof(IsCetaFCameraActiveAndFractionsEnabled));
            RaisePropertyChanged(nameof(IsGenericExposureSettingsRibbonGroupVisibleOverride));
            RaisePropertyChanged(nameof(IsFalconECExposureSettingsRibbonGroupVisibleOverride));
            RaisePropertyChanged(nameof(IsBioQuantumExposureSettingsRibbonGroupVisibleOverride));
            RaisePropertyChanged(nameof(IsCetaFExposureSettingsRibbonGroupVisibleOverride));
            RaisePropertyChanged(nameof(ExposureTimeEnabled));
        }

        /// <summary>
        /// Keeps the previous binning when the new camera offers it. Otherwise it selects the first
        /// option, or the default value when there are none, and reports the change. For example, 8
        /// with options {1, 2, 4} becomes 1.
        /// </summary>
        private void CheckSelectedBinningAvailableInNewSelectedCamera()
        {
            var previouslySelectedBinning = CameraSelection.SelectedCamera.SelectedBinning;
            if (CameraSelection.SelectedCamera.BinningOptions.Contains(previouslySelectedBinning))
            {
                return;
            }
            CameraSelection.SelectedCamera.SelectedBinning = CameraSelection.SelectedCamera.BinningOptions.FirstOrDefault();
            // The message uses the old binning value captured before the reset.
            StatusUpdateService.ReportNotification($"{previouslySelectedBinning} is not a valid binning value for " +
                                                   CameraSelection.SelectedCamera.CameraCommercialName + "." +
                                                   Environment.NewLine +
                                                   "Binning has been reset to a valid value.");
        }

        /// <summary>
        /// Each handler is added once per call, so calling this twice without unsubscribing makes
        /// every handler run twice.
        /// </summary>
        private void SubscribeToEvents()
        {
            Task.NavigationLockUpdated += Task_NavigationLockUpdated;
            Task.InstrumentLockStateChanged += Task_InstrumentLockStateChanged;
            Task.AcquisitionInProgressChanged += Task_AcquisitionInProgressChanged;
            Task.ImageDataView.ImageUpdated += ImageDataView_ImageUpdated;
            PresetSelection.PropertyChanged += PresetSelection_PropertyChanged;
            OpticsSettings.IsPlasmonImagingChanged += OnIsPlasmonImagingChanged;
            CameraSelection.PropertyChanged += CameraSelectionOnPropertyChanged;
        }

        /// <summary>
        /// Mirrors SubscribeToEvents handler for handler, so any handler added there must also be
        /// removed here.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            Task.NavigationLockUpdated -= Task_NavigationLockUpdated;
            Task.InstrumentLockStateChanged -= Task_InstrumentLockStateChanged;
            Task.AcquisitionInProgressChanged -= Task_AcquisitionInProgressChanged;
            Task.ImageDataView.ImageUpdated -= ImageDataView_ImageUpdated;
            PresetSelection.PropertyChanged -= PresetSelection_PropertyChanged;
            OpticsSettings.IsPlasmonImagingChanged -= OnIsPlasmonImagingChanged;
            CameraSelection.PropertyChanged -= CameraSelectionOnPropertyChanged;
        }

        /// <summary>
        /// Clears the image view before asking the task for a preview with the selected camera's
        /// model.
        /// </summary>
        private Task ResetAndAcquirePreviewImageAsync()
        {
            Task.ImageDataView.Reset();
            return Task.AcquirePreviewImageAsync(CameraSelection.SelectedCamera.CameraModel);
        }
    }
}
