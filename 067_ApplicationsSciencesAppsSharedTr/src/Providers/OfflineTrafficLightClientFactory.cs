using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces;
using JalsaFen.Core.Utilities.Dispatchers;

namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Providers
{
    /// <summary>
    /// Hands out the offline traffic light, one for the application, created on first use.
    /// </summary>
    public sealed class OfflineTrafficLightClientFactory : ITrafficLightClientFactory
    {
        private readonly IDispatcher _dispatcher;
        private OfflineProvider _client;

        public OfflineTrafficLightClientFactory(IDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public ITrafficLightProvider CreateTrafficLightClient() => _client ??= new OfflineProvider(_dispatcher);
    }
}
