using System.Threading.Tasks;

namespace Applications.Epu.LandingPage.BusinessLogic
{
    /// <summary>
    /// The landing page's data service. The landing page's content (its views and what they list) is in no part,
    /// so there is nothing for it to load.
    /// </summary>
    public class EpuLandingPageDataService : IEpuLandingPageDataService
    {
        public bool IsInitialized { get; private set; }

        public Task InitializeAsync()
        {
            IsInitialized = true;
            return Task.CompletedTask;
        }
    }
}
