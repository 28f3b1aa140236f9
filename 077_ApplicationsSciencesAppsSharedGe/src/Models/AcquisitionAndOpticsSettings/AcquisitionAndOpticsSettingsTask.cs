/*
 * Acquires a preview image for the given camera in two steps. First, if the camera is
 * fractionating, allows fractions and has no measured dose rate, it measures the dose rate through
 * the dose-rate service and stops when that measurement yields false. Second, it switches the
 * image source to fraction or single-image acquisition and then acquires. The constructor
 * subscribes OnInstrumentUsed to the dose service's progress event, and Dispose removes that
 * handler.
 */
using System;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.General.UserInterface.Constants;
using Applications.SciencesAppsShared.General.UserInterface.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings
{
    public class AcquisitionAndOpticsSettingsTask : AcquisitionAndOpticSettingsTaskBase
    {
        private IDoseRateService DoseRateService { get; }

        public AcquisitionAndOpticsSettingsTask(
            IAcquisitionImageDataView acquisitionImageDataView,
            IAcquireImageFromSelectedSource imageAcquisitionSelector,
            IMoveStageOperations moveStageOperations,
            IDoseRateService doseRateService,
            IOpticsSettingsService opticsSettingsService,
            IInstrumentLockService lockService) : base(acquisitionImageDataView, imageAcquisitionSelector, moveStageOperations, opticsSettingsService, lockService)
        {
            DoseRateService = doseRateService;
            // This subscription lets the service reach this object until Dispose(true) removes the
            // handler.
            DoseRateService.MeasureDoseProgressStatusChanged += OnInstrumentUsed;
        }

        protected override async Task AcquirePreviewImageInternalAsync(ICamera camera)
        {
            // A false result ends the preview here, so no source is switched and no image is
            // acquired.
            var measuredDoseNeeded = await MeasureDoseIfNeededAsync(camera);
            if (!measuredDoseNeeded)
            {
                return;
            }

            // The source is switched before AcquireImageAsync so that the acquisition uses the
            // source chosen for this camera.
            ConfigureImageAcquisition(camera);
            await ImageAcquisitionSelector.AcquireImageAsync();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler is removed only on explicit disposal, which mirrors the subscription
                // made in the constructor.
                DoseRateService.MeasureDoseProgressStatusChanged -= OnInstrumentUsed;
            }
            base.Dispose(disposing);
        }

        private Task<bool> MeasureDoseIfNeededAsync(ICamera camera)
        {
            // All three conditions must hold. A fractionating camera with FractionsAllowed true
            // and MeasuredDoseRate null triggers a measurement, and any other camera gets an
            // already completed true task.
            if (camera is ITFSFractionatingCamera fractionatingCamera && fractionatingCamera.FractionsAllowed && fractionatingCamera.MeasuredDoseRate == null)
            {
                return DoseRateService.MeasureDoseRateAndNotify(fractionatingCamera.CameraDetector);
            }

            return Task.FromResult(true);
        }

        private void ConfigureImageAcquisition(ICamera camera)
        {
            // Fraction acquisition requires a fractionating camera whose CanAcquireFractions
            // returns true; otherwise the source falls back to single-image acquisition.
            if (camera is ITFSFractionatingCamera fractionatingCamera && fractionatingCamera.CanAcquireFractions())
            {
                ImageAcquisitionSelector.SwitchImageSource(ImageSourceServiceSelectionEnum.FractionDataAcquisition);
            }
            else
            {
                ImageAcquisitionSelector.SwitchImageSource(ImageSourceServiceSelectionEnum.SingleImageAcquisition);
            }
        }
    }
}
