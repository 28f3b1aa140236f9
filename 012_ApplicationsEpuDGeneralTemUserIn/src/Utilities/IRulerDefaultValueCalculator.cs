using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Rendario.SharedObjects;

namespace Applications.EpuD.GeneralTem.UserInterface.Utilities
{
    /// <summary>
    /// The ruler first drawn over a diffraction image, or null when the image has none.
    /// </summary>
    public interface IRulerDefaultValueCalculator
    {
        IRulerDataModel Calculate(MicroscopeImage microscopeImage);
    }
}
