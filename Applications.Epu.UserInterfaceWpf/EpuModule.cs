using Prism.Modularity;

namespace Applications.Epu.UserInterfaceWpf
{
    /// <summary>
    /// EPU's own screens (grid square, hole and data acquisition), which the shell loads after the atlas and general TEM modules. No part holds their views, view models or tasks, so it registers nothing.
    /// </summary>
    public class EpuModule : IModule
    {
        public void Initialize()
        {
        }
    }
}
