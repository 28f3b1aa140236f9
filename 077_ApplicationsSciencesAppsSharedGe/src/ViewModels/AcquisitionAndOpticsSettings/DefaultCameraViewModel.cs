/*
 * Gives a camera that needs no extra behaviour its view model. It passes its arguments straight to
 * the shared base and declares no members of its own, even though it lists several interfaces.
 */
using System.ComponentModel;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public class DefaultCameraViewModel : CameraViewModelBase<IDefaultCamera>, ICameraViewModel<IDefaultCamera>, IPopupButtonViewModel, INotifyPropertyChanged
    {
        public DefaultCameraViewModel(SynchronizationContext synchronizationContext,
                                      IDefaultCamera cameraModel,
                                      IMicroscopeSettingsInputOptionsService inputOptionsService)
            : base(synchronizationContext, cameraModel, inputOptionsService)
        {
        }
    }
}
