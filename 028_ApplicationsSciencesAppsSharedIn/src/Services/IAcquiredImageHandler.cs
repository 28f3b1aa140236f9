using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Services
{
    /// <summary>The contract of <see cref="AcquiredImageHandler"/>, as its callers use it.</summary>
    public interface IAcquiredImageHandler
    {
        MicroscopeImage GetAcquiredImageResult();
    }
}
