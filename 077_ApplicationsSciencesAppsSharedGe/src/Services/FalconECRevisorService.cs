/*
 * Builds acquisition parameters for a Falcon EC detector from the microscope configuration and
 * asks the detector to revise them. It first requires the configured camera to be a Falcon EC and
 * throws if it is not. It then writes exposure, counting, alignment and fractionation settings
 * into the detector's default parameters. A missing parameter facet and an error during revision
 * both come back as failed Results instead of exceptions.
 */
using System;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;

public class FalconECRevisorService : IFalconECRevisorService
{
    private readonly IMicroscopeConfigRepository configRepository;
    private readonly IMicroscopeService microscopeService;

    public FalconECRevisorService(IMicroscopeConfigRepository configRepository, IMicroscopeService microscopeService)
    {
        this.configRepository = configRepository;
        this.microscopeService = microscopeService;
    }

    public Result<IFalconECAcqParams> TryReviseAcquisitionParameters(IFalconECCameraDetector falconEcCameraDetector)
    {
        // The camera is looked up by the name stored in configuration, not taken from the
        // argument, so this check concerns the camera selected in configuration.
        var camera = microscopeService.GetCameraSetting(configRepository.GetMicroscopeSetting<string>(MicroscopeConfigPropertyKeys.CameraName));

        var falconEc = camera.Detector as IFalconECCameraDetector;
        if (falconEc == null)
        {
            throw new InvalidOperationException("Currently selected camera is not a FalconECCamera");
        }

        // The default parameters must implement both the counting and the fractionating facets.
        // Each is checked separately so that the failure message names the facet that is missing.
        ICameraAcqParams dap = falconEcCameraDetector.GetDefaultAcqParams();
        // get type-specific subfacet references
        var countingParams = dap as ICountingParams;
        if (countingParams == null)
        {
            return Result.Failed("Acquisition parameters are not of ICountingParams type");
        }

        var fractionatingParams = dap as IFractionatingParams;
        if (fractionatingParams == null)
        {
            return Result.Failed("Acquisition parameters are not of IFractionatingParams type");
        }

        // Exposure time is read without a presence check, unlike the flags below.
        dap.Exposure.ExposureTime = configRepository.GetMicroscopeSetting<double>(MicroscopeConfigPropertyKeys.CameraExposureTime);

        // Both flags default to false when the setting is absent, because && skips the read.
        countingParams.ElectronCounting = configRepository.HasMicroscopeSetting(MicroscopeConfigPropertyKeys.ElectronCountingEnabled) &&
                                         configRepository.GetMicroscopeSetting<bool>(MicroscopeConfigPropertyKeys.ElectronCountingEnabled);
        countingParams.AlignIntegratedImage = configRepository.HasMicroscopeSetting(MicroscopeConfigPropertyKeys.AlignIntegratedImageEnabled) &&
                                              configRepository.GetMicroscopeSetting<bool>(MicroscopeConfigPropertyKeys.AlignIntegratedImageEnabled);

        // Fractionation is applied only when it is stored and non-null, and intermediate images
        // are switched on together with it. Otherwise the default readout is left as it is.
        if (configRepository.HasMicroscopeSetting(MicroscopeConfigPropertyKeys.FractionationSettings) &&
            configRepository.GetMicroscopeSetting<IFractionationType>(MicroscopeConfigPropertyKeys.FractionationSettings) != null)
        {
            fractionatingParams.FractionationType = configRepository.GetMicroscopeSetting<IFractionationType>(MicroscopeConfigPropertyKeys.FractionationSettings);
            dap.Readout.IntermediateImages = true;
        }

        try
        {
            // ReviseParameters works on dap in place; an exception from it becomes a failed Result
            // carrying its message.
            falconEcCameraDetector.ReviseParameters(dap);
        }
        catch (Exception ex)
        {
            return Result.Failed(ex.Message);
        }

        // The same object that was revised is returned, cast to IFalconECAcqParams.
        return Result.Ok((IFalconECAcqParams)dap);
    }
}
