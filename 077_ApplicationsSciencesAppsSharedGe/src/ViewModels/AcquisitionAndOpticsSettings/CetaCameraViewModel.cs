/*
 * Presents a Ceta camera in the settings UI by extending the shared camera view model with an
 * advanced-settings child, and keeps the displayed exposure time in step with the model. The
 * constructor builds the child and subscribes to setting revisions through DisposableAction, whose
 * second lambda removes the handler again. Reload refreshes the base state first and then the
 * child.
 */
using System;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.Types.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public class CetaCameraViewModel : CameraViewModelBase<ICetaCamera>
    {
        public CetaCameraViewModel(
            SynchronizationContext synchronizationContext,
            ICetaCamera cameraModel,
            IMicroscopeSettingsInputOptionsService inputOptionsService)
            : base(synchronizationContext, cameraModel, inputOptionsService)
        {
            CetaCamera = cameraModel ?? throw new ArgumentNullException("cameraModel");

            CetaAdvancedCameraSettingsViewModel = new CetaAdvancedCameraSettingsViewModel(
                SynchronizationContext, CetaCamera);

            DisposableAction(
                CetaCamera,
                c => { c.CameraSettingValueRevised += OnCameraSettingValueRevised; },
                c => { c.CameraSettingValueRevised -= OnCameraSettingValueRevised; });
        }

        private ICetaCamera CetaCamera { get; }

        public CetaAdvancedCameraSettingsViewModel CetaAdvancedCameraSettingsViewModel { get; }

        public override void Reload()
        {
            base.Reload();
            CetaAdvancedCameraSettingsViewModel.Reload();
        }

        private void OnCameraSettingValueRevised(object sender, string e)
        {
            // Only the "ExposureTime" setting name is acted on, and revisions of any other setting
            // are ignored. The value is reread from the model rather than taken from the event.
            if (e == "ExposureTime")
            {
                this.UpdateExposureTime(CetaCamera.ExposureTime);
            }
        }
    }
}
