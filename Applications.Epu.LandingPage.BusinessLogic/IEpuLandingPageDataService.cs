using System.Threading.Tasks;

namespace Applications.Epu.LandingPage.BusinessLogic
{
    /// <summary>
    /// The data that EPU's landing page shows; the shell initializes it once the landing page module has loaded.
    /// </summary>
    public interface IEpuLandingPageDataService
    {
        Task InitializeAsync();
    }
}
