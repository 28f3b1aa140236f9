using Prism.Modularity;

namespace Applications.Epu.AutoFunctions.UserInterfaceWpf
{
    /// <summary>
    /// EPU's TEM auto functions (autofocus and eucentric calibrations), loaded after the general TEM and optics optimization modules. Their tasks stand on a calibration layer that no part holds (see 069), so it registers nothing.
    /// </summary>
    public class EpuAutoFunctionsTemModule : IModule
    {
        public void Initialize()
        {
        }
    }
}
