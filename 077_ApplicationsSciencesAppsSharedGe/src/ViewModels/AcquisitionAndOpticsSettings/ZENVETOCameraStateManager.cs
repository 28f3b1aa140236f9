/*
 * Chooses which ZENVETO camera controls are enabled from the direct-detection camera option in the
 * microscope configuration, returning one of the three shared static ZENVETOCameraState instances.
 */
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Services.Options;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public class ZENVETOCameraStateManager : ITFSCameraStateManager
    {
        private IMicroscopeConfigRepository ConfigRepository { get; }

        public ZENVETOCameraStateManager(IMicroscopeConfigRepository configRepository)
        {
            ConfigRepository = configRepository;
        }

        /// <summary>
        /// Falcon enables every flag. Standard enables none. Any other value, including ones not
        /// listed, enables mode and align but not fractions or number of fractions.
        /// </summary>
        public ZENVETOCameraState GetNewState()
        {
            var cameraType = ConfigRepository.GetMicroscopeSetting<DirectDetectionCameraOption>(MicroscopeConfigPropertyKeys.OptionsDdCameraOption);

            switch (cameraType)
            {
                case DirectDetectionCameraOption.Falcon:
                    return ZENVETOCameraState.AllOptionsEnabled;

                case DirectDetectionCameraOption.Standard:
                    return ZENVETOCameraState.OnlyExposureTimeOptionsEnabled;

                default:
                    return ZENVETOCameraState.ModeAlignExposureTimeOptionsEnabled;
            }
        }
    }
}
