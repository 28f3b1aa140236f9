using System.Collections.Generic;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    /// <summary>
    /// Represents the viewmodel for the display and manipulation of the settings of the Bioquantum camera.
    /// </summary>
    public class BioQuantumCameraViewModel : CameraViewModelBase<IBioQuantumCamera>
    {
        /// <inheritdoc cref="BioQuantumCameraViewModel"/>
        public BioQuantumCameraViewModel(SynchronizationContext synchronizationContext, IBioQuantumCamera cameraModel, IMicroscopeSettingsInputOptionsService inputOptionsService) : base(synchronizationContext, cameraModel, inputOptionsService)
        {
            // Subscription and unsubscription are registered as a pair so the handler is removed
            // when this view model is disposed.
            DisposableAction(cameraModel, c =>
            {
                c.CameraSettingValueRevised += OnCameraSettingValueRevised;
            }, c =>
            {
                c.CameraSettingValueRevised -= OnCameraSettingValueRevised;
            });
        }

        /// <inheritdoc />
        public override IReadOnlyCollection<DirectDetectionCameraMode> CameraModeOptions => CameraModel.AvailableModes;

        /// <inheritdoc />
        public override DirectDetectionCameraMode SelectedCameraMode
        {
            get => CameraModel.Mode;
            set
            {
                // Only a real change is forwarded, so rebinding the same mode does not trigger a
                // mode change on the camera.
                if (CameraModel.Mode != value)
                {
                    CameraModel.HandleModeChange(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of fractions.
        /// </summary>
        public int? NumberOfFractions
        {
            get => CameraModel.NumberOfFractions;
            set
            {
                // A null entry (e.g. a cleared input box) and an unchanged value are both ignored;
                // the camera keeps its current count.
                if (value != null && value.Value != CameraModel.NumberOfFractions)
                {
                    CameraModel.HandleNumberOfFractionsChange(value.Value);
                }
            }
        }

        /// <summary>
        /// Gets the number of frames acquired in the last acquisition.
        /// </summary>
        public int NumberOfFrames => CameraModel.NumberOfFrames.GetValueOrDefault();

        /// <summary>
        /// Gets a value indicating whether the user is allowed to use dose fractionation with the current microscope settings.
        /// </summary>
        public bool FractionsAllowed => CameraModel.FractionsAllowed;

        /// <inheritdoc />
        public override bool IsCameraModeEnabled => CameraModel.IsCameraModeEnabled;

        /// <inheritdoc />
        protected override bool IsCameraModeSupported => true;

        /// <summary>
        /// The camera reports revised settings by property name; names not listed here raise
        /// nothing.
        /// </summary>
        private void OnCameraSettingValueRevised(object sender, string e)
        {
            switch (e)
            {
                case nameof(IBioQuantumCamera.NumberOfFrames):
                    RaisePropertyChanged(nameof(NumberOfFrames));
                    break;
                case nameof(IBioQuantumCamera.NumberOfFractions):
                    RaisePropertyChanged(nameof(NumberOfFractions));
                    break;
                case nameof(IBioQuantumCamera.ExposureTime):
                    // Exposure time goes through UpdateExposureTime instead of a plain
                    // notification, so the value the camera revised is applied to this view model.
                    UpdateExposureTime(CameraModel.ExposureTime);
                    break;
            }
        }
    }
}
