/*
 * Wraps the instrument's available camera detectors, filtered through the allowed-cameras helper,
 * into camera models built by the model factory. AllowedCameras is evaluated again on every
 * access. As a result, each call to GetCamera or GetAvailableCameras queries the instrument again
 * and builds new model instances. Calibrated camera names come from a separate source: the
 * microscope service is given the optical-mode filter stored in the config repository and the
 * current projection magnification series.
 */
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    public class CameraService : ICameraService
    {
        private readonly IAllowedCamerasHelper allowedCamerasHelper;
        private readonly IMicroscopeConfigRepository microscopeConfigRepository;
        private readonly ICameraModelFactory cameraModelFactory;
        private readonly IMicroscopeService microscopeService;

        /// <summary>
        /// Don't call this before the configuration setup has been loaded.
        /// </summary>
        private IEnumerable<ICameraDetector> AllowedCameras => OmpFactory.Instrument.Acquisition.AvailableCameras.Where(a => allowedCamerasHelper.CheckIfTheCameraIsAllowed(a.Name));

        public CameraService(IMicroscopeConfigRepository microscopeConfigRepository, ICameraModelFactory cameraModelFactory, IMicroscopeService microscopeService, IAllowedCamerasHelper allowedCamerasHelper)
        {
            this.allowedCamerasHelper = allowedCamerasHelper;
            this.microscopeConfigRepository = microscopeConfigRepository;
            this.cameraModelFactory = cameraModelFactory;
            this.microscopeService = microscopeService;
        }

        public ICamera GetCamera(string cameraName)
        {
            // The string comparison is exact and case-sensitive. A camera that exists but is not
            // allowed returns null, exactly like an unknown name.
            var cameraDetector = AllowedCameras.FirstOrDefault(x => x.Name == cameraName);
            if (cameraDetector == null)
            {
                return null;
            }

            return cameraModelFactory.CreateCameraModel(cameraDetector);
        }

        public ICamera[] GetAvailableCameras()
        {
            // A new model is created for every allowed detector on each call. If no camera is
            // allowed, the result is an empty array.
            return AllowedCameras.Select(cameraModelFactory.CreateCameraModel).ToArray();
        }

        public string[] GetCalibratedCamerasForCurrentPreset()
        {
            // The optical-mode filter setting is read from configuration on each call, so the
            // result follows the currently stored preset.
            var optics = microscopeService.GetCalibratedCameraDetectorNames(
                microscopeConfigRepository.GetMicroscopeSetting<OpticalMode>(
                    MicroscopeConfigPropertyKeys.OptionsOpticalModeFilter),
                OmpFactory.Instrument.Column.Optics.Projection.MagnificationSeries);

            return optics.ToArray();
        }
    }
}
