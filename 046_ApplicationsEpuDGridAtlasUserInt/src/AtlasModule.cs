/*
 * Adapts the shared grid atlas module for EpuD by overriding one registration hook, so that
 * IScreeningTaskViewModel is served by the EpuD-specific view model.
 */
using Applications.EpuD.GridAtlas.UserInterface.ViewModels;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Rendario.Applications.Common.Services;
using Prism.Regions;

namespace Applications.EpuD.GridAtlas.UserInterface
{
    /// <summary>
    /// Tia module to handle the montage imaging.
    /// </summary>
    public class AtlasModule : AtlasModuleBase
    {
        /// <summary>
        /// Passes its dependencies unchanged to the base module and adds no state of its own.
        /// </summary>
        public AtlasModule(IUnityContainerProxy container, IRegionManager regionManager,
            IMicroscopeService microscopeService) : base(container, regionManager, microscopeService)
        {
        }

        protected override void RegisterScreeningTaskViewModel()
        {
            // Later resolves of IScreeningTaskViewModel from this container create
            // ScreeningTaskViewModelEpuD.
            Container.RegisterType<IScreeningTaskViewModel, ScreeningTaskViewModelEpuD>();
        }
    }
}
