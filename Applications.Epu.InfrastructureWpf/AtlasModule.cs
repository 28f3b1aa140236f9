using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Prism.Regions;
using Rendario.Applications.Common.Services;

namespace Applications.Epu.InfrastructureWpf
{
    /// <summary>
    /// EPU's grid atlas module, loaded after the general TEM module: the shared atlas screens joined to the grid atlas
    /// service (<see cref="AtlasModuleBase"/>). EPU's own screening task view model is in no part, so it registers
    /// none.
    /// </summary>
    public class AtlasModule : AtlasModuleBase
    {
        public AtlasModule(IUnityContainerProxy container, IRegionManager regionManager, IMicroscopeService microscopeService)
            : base(container, regionManager, microscopeService)
        {
        }
    }
}
