using Prism.Modularity;

namespace Applications.SciencesAppsShared.GridAtlas.Simulation.UserInterfaceWpf
{
    /// <summary>
    /// The remote autoloader simulator's screens, loaded offline when the app setting UseRemoteAutoloaderSimulator is set. No part holds the simulator or its screens, so it registers nothing.
    /// </summary>
    public class AtlasSimulationModule : IModule
    {
        public void Initialize()
        {
        }
    }
}
