/*
 * Builds Ceta-F acquisition parameters from the detector's defaults, overlays the settings from
 * the microscope config repository, and then asks the detector to revise the result. The overlaid
 * settings are exposure time, integrated-image alignment and fractionation. The camera named in
 * configuration must be a Ceta-F detector, otherwise the call throws. Every later problem,
 * including an exception thrown during revision, is returned as a failed Result instead of being
 * thrown.
 */
using System;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    public class CetaFRevisorService : ICetaFRevisorService
    {
        private IMicroscopeConfigRepository ConfigRepository { get; }
        private IMicroscopeService MicroscopeService { get; }

        public CetaFRevisorService(IMicroscopeConfigRepository configRepository, IMicroscopeService microscopeService)
        {
            ConfigRepository = configRepository.ThrowWhenNull(nameof(ConfigRepository));
            MicroscopeService = microscopeService.ThrowWhenNull(nameof(MicroscopeService));
        }

        public Result<ICetaFAcqParams> TryReviseAcquisitionParameters(ICetaFCameraDetector cetaFCameraDetector)
        {
            // The check is made against the camera currently named in configuration, not against
            // the detector argument. A mismatch throws rather than returning a failed Result.
            if (!(MicroscopeService.GetCameraSetting(ConfigRepository.GetMicroscopeSetting<string>(MicroscopeConfigPropertyKeys.CameraName)).Detector is ICetaFCameraDetector))
            {
                throw new InvalidOperationException("Currently selected camera is not a Ceta-F Camera");
            }

            // The direct cast throws if the defaults are not Ceta-F parameters. Only the
            // fractionating capability is checked without throwing.
            var acqParams = (ICetaFAcqParams)cetaFCameraDetector.GetDefaultAcqParams();
            if (!(acqParams is IFractionatingParams fractionatingParams))
            {
                return Result.Failed("Acquisition parameters are not of IFractionatingParams type");
            }

            acqParams.Exposure.ExposureTime = ConfigRepository.GetMicroscopeSetting<double>(MicroscopeConfigPropertyKeys.CameraExposureTime);

            // If the key is absent, alignment is off, so an unset option never reaches
            // GetMicroscopeSetting.
            acqParams.AlignIntegratedImage = ConfigRepository.HasMicroscopeSetting(MicroscopeConfigPropertyKeys.AlignIntegratedImageEnabled) &&
                                             ConfigRepository.GetMicroscopeSetting<bool>(MicroscopeConfigPropertyKeys.AlignIntegratedImageEnabled);

            // Fractionation is applied only when the setting exists and is non-null. Turning on
            // intermediate readout images goes together with it.
            if (ConfigRepository.HasMicroscopeSetting(MicroscopeConfigPropertyKeys.FractionationSettings) && ConfigRepository.GetMicroscopeSetting<IFractionationType>(MicroscopeConfigPropertyKeys.FractionationSettings) != null)
            {
                fractionatingParams.FractionationType = ConfigRepository.GetMicroscopeSetting<IFractionationType>(MicroscopeConfigPropertyKeys.FractionationSettings);
                acqParams.Readout.IntermediateImages = true;
            }

            // An exception thrown during revision becomes a failed Result that keeps only its
            // message.
            try
            {
                cetaFCameraDetector.ReviseParameters(acqParams);
            }
            catch (Exception e)
            {
                return Result.Failed(e.Message);
            }

            return Result.Ok(acqParams);
        }
    }
}
