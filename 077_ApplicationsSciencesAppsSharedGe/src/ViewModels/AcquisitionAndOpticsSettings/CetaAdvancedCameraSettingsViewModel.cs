/*
 * Binds the advanced Ceta camera settings, noise reduction and the number of summed frames, to an
 * ICetaCamera model. Edits go to the model's Handle methods, and frames summed is sent only after
 * the model validates it. The model's CameraSettingValueRevised event re-raises the matching
 * property, so the view follows changes made on the model side. Noise reduction can be edited only
 * while exactly one frame is summed.
 */
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public class CetaAdvancedCameraSettingsViewModel : ValidatableViewModel
    {
        private readonly ICetaCamera _cameraModel;

        public CetaAdvancedCameraSettingsViewModel(SynchronizationContext synchronizationContext, ICetaCamera cameraModel) : base(synchronizationContext)
        {
            _cameraModel = cameraModel;
            // Hooked for the life of this view model and unhooked when it is disposed.
            DisposableAction(cameraModel,
                c => { c.CameraSettingValueRevised += OnCameraSettingValueRevised; }, c => { c.CameraSettingValueRevised -= OnCameraSettingValueRevised; });
        }

        public bool SelectedNoiseReduction
        {
            get => _cameraModel.NoiseReduction;
            set { _cameraModel.HandleNoiseReductionChange(value); }
        }

        public bool SelectedNoiseReductionEnabled => FramesSummed == 1;

        public int? FramesSummed
        {
            // Falls back to the model's value until a value is stored, and again after Reload
            // resets it.
            get => GetProperty<int?>(() => _cameraModel.FramesSummed);
            set { SetProperty(value, null, args => OnFramesSummedChanged(args.NewValue)); }
        }

        public void Reload()
        {
            ClearAllErrors();
            ResetProperty(nameof(FramesSummed));
            RaiseAllPropertiesChanged();
        }

        private void OnFramesSummedChanged(int? framesSummed)
        {
            // A null entry, such as an emptied field, is kept but neither validated nor sent to
            // the model.
            if (!framesSummed.HasValue)
            {
                return;
            }

            if (ValidateFramesSummed(framesSummed.Value))
            {
                _cameraModel.HandleFramesSummedChange(framesSummed.Value);
            }

            RaisePropertyChanged(nameof(FramesSummed));
            // Raised so the noise reduction input follows the stored count: for example, 1 enables
            // it and 4 disables it, even when the model rejects the count.
            RaisePropertyChanged(nameof(SelectedNoiseReductionEnabled));
        }

        private void OnCameraSettingValueRevised(object sender, string e)
        {
            switch (e)
            {
                // Names other than these two are ignored.
                case nameof(ICetaCamera.NoiseReduction):
                    RaisePropertyChanged(nameof(SelectedNoiseReduction));
                    return;
                case nameof(ICetaCamera.FramesSummed):
                    RaisePropertyChanged(nameof(FramesSummed));
                    return;
            }
        }

        private bool ValidateFramesSummed(int value)
        {
            var error = string.Empty;
            // The message factory reads error through the closure, so it returns whatever text the
            // model's validation wrote to the out parameter.
            return ValidateProperty(nameof(FramesSummed), () => _cameraModel.ValidateFramesSummed(value, out error), () => error);
        }
    }
}
