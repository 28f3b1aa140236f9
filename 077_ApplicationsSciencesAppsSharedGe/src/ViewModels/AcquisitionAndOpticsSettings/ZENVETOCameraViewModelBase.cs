/*
 * Shared base for fractionating-camera view models. It hands camera mode and
 * align-integrated-image choices to an exposure settings view model and takes the enabled flags
 * from a ZENVETOCameraState. The state comes from the camera state manager at construction and
 * again at the end of every Reload, after the base and the exposure settings have reloaded. Camera
 * mode and align-checked changes raised by the exposure settings are re-raised under this class's
 * matching property names, so bindings on either object stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public abstract class ZENVETOCameraViewModelBase<TCamera, TExposureSettings> : CameraViewModelBase<TCamera>
        where TCamera : class, ITFSFractionatingCamera
        where TExposureSettings : ZENVETOExposureSettingsViewModel
    {
        protected ZENVETOCameraViewModelBase(
            SynchronizationContext synchronizationContext,
            TCamera cameraModel,
            IMicroscopeSettingsInputOptionsService inputOptionsService,
            ITFSCameraStateManager cameraStateManager,
            TExposureSettings exposureSettingsViewModel,
            DoseRateViewModel doseRateViewModel)
            : base(synchronizationContext, cameraModel, inputOptionsService)
        {
            // The null checks come before RefreshState, which calls CameraStateManager.
            CameraStateManager = cameraStateManager ?? throw new ArgumentNullException(nameof(cameraStateManager));
            ExposureSettingsViewModel = exposureSettingsViewModel ?? throw new ArgumentNullException(nameof(exposureSettingsViewModel));
            DoseRateViewModel = doseRateViewModel ?? throw new ArgumentNullException(nameof(doseRateViewModel));

            RefreshState();

            DisposableAction(ExposureSettingsViewModel,
                e => e.PropertyChanged += OnPropertyChanged,
                e => e.PropertyChanged -= OnPropertyChanged);
        }

        public override IReadOnlyCollection<DirectDetectionCameraMode> CameraModeOptions => ExposureSettingsViewModel.AvailableCameraModes;

        public override DirectDetectionCameraMode SelectedCameraMode
        {
            get => ExposureSettingsViewModel.SelectedCameraMode;
            set => ExposureSettingsViewModel.SelectedCameraMode = value;
        }

        /// <summary>
        /// Whether align is enabled comes from the camera state. Whether it is supported comes from
        /// the camera model.
        /// </summary>
        public override bool IsAlignIntegratedImageEnabled => CameraState.AlignEnabled;

        public override bool IsAlignIntegratedImageChecked
        {
            get => ExposureSettingsViewModel.IsAlignIntegratedImageChecked;
            set => ExposureSettingsViewModel.IsAlignIntegratedImageChecked = value;
        }

        protected override bool IsCameraModeSupported => CameraState.ModeEnabled;

        protected override bool IsAlignIntegratedImageSupported => CameraModel.IsAlignIntegratedImageSupported;

        public TExposureSettings ExposureSettingsViewModel { get; }

        public DoseRateViewModel DoseRateViewModel { get; }

        protected ITFSCameraStateManager CameraStateManager { get; }

        public ZENVETOCameraState CameraState
        {
            get => GetProperty();
            // Assigning a state runs OnStateChanged through the changed callback, which raises the
            // two inherited placement properties.
            internal set => SetProperty(value, changed: _ => OnStateChanged());
        }

        /// <summary>
        /// The base reloads first, then the exposure settings, and the camera state is re-read
        /// last.
        /// </summary>
        public override void Reload()
        {
            base.Reload();
            ExposureSettingsViewModel.Reload();
            RefreshState();
        }

        private void RefreshState()
        {
            CameraState = CameraStateManager.GetNewState();

        }

        private void OnStateChanged()
        {
            RaisePropertyChanged(nameof(CameraModePlacement));
            RaisePropertyChanged(nameof(AlignIntegratedImagePlacement));
        }

        /// <summary>
        /// Only camera mode and align-checked changes are relayed; other exposure settings
        /// properties are not re-raised here.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ZENVETOExposureSettingsViewModel.SelectedCameraMode):
                    RaisePropertyChanged(nameof(SelectedCameraMode));
                    break;

                case nameof(ZENVETOExposureSettingsViewModel.IsAlignIntegratedImageChecked):
                    RaisePropertyChanged(nameof(IsAlignIntegratedImageChecked));
                    break;
            }
        }
    }
}
