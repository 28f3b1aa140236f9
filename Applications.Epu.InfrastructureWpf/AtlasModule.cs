using Prism.Modularity;

namespace Applications.Epu.InfrastructureWpf
{
    /// <summary>
    /// EPU's grid atlas screens, loaded after the general TEM module. The shared atlas screens that it joins to the
    /// atlas service (GridAtlas.UserInterfaceWpf, 127) are not built yet, and EPU's screening task view model is in
    /// no part, so it registers nothing.
    /// </summary>
    public class AtlasModule : IModule
    {
        public void Initialize()
        {
        }
    }
}
