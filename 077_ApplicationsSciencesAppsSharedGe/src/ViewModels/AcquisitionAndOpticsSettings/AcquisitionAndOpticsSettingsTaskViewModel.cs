/*
 * Gives the shared acquisition-and-optics settings view model a concrete type bound to
 * AcquisitionAndOpticsSettingsTask, adding nothing of its own.
 */
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Rendario.Applications.Common.Services;
using System.Threading;
using Applications.SciencesAppsShared.General.UserInterface;
using Applications.SciencesAppsShared.Types.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public sealed class AcquisitionAndOpticsSettingsTaskViewModel : AcquisitionAndOpticsSettingsViewModelBase<AcquisitionAndOpticsSettingsTask>
    {
        /// <summary>
        /// Forwards all ten arguments unchanged and in the same order to the base constructor; the
        /// sealed class holds no extra state, so any behavior change has to be made in the base.
        /// </summary>
        public AcquisitionAndOpticsSettingsTaskViewModel(
            SynchronizationContext synchronizationContext, AcquisitionAndOpticsSettingsTask acquisitionAndOpticsSettingsTask,
            IImageExporter imageExporter, IInstrumentLockService instrumentLockService, PresetSelectionViewModel presetSelection, CameraSelectionViewModel cameraSelection, OpticsSettingsViewModel opticsSettings, IMicroscopeService microscopeService, IStatusUpdateService statusUpdateService, IMicroscopeSettingsInputOptionsService inputOptionsService) 
            : base(synchronizationContext, acquisitionAndOpticsSettingsTask, imageExporter, instrumentLockService, presetSelection, cameraSelection, opticsSettings, microscopeService, statusUpdateService, inputOptionsService)
        {
        }
    }
}
