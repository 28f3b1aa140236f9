/*
 * Plain camera model with no behaviour of its own. It implements IDefaultCamera and passes the
 * detector, configuration repository, microscope service and status service unchanged to
 * CameraModelBase.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings
{
    public class DefaultCameraModel : CameraModelBase, IDefaultCamera
    {
        /// <summary>
        /// Adds no checks or state of its own; all behaviour comes from the base class.
        /// </summary>
        public DefaultCameraModel(ICameraDetector cameraDetector, IMicroscopeConfigRepository configRepository, IMicroscopeService microscopeService, IStatusUpdateService statusUpdateService) : base(cameraDetector, configRepository, microscopeService, statusUpdateService)
        {
        }
    }
}
