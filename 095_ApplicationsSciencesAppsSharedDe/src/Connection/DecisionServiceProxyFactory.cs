using DecisionService.Client;
using DecisionService.Infrastructure.Services;

namespace Applications.SciencesAppsShared.DecisionService.Connection
{
    /// <summary>
    /// Creates the proxy of the decision service at the configured address, as the start-up check does.
    /// </summary>
    public class DecisionServiceProxyFactory : IDecisionServiceProxyFactory
    {
        private IDecisionServiceConfigProvider ConfigProvider { get; }

        public DecisionServiceProxyFactory(IDecisionServiceConfigProvider configProvider)
        {
            ConfigProvider = configProvider;
        }

        public IDecisionServiceProxy CreateProxy()
        {
            var serviceUri = ConfigProvider.ServiceUri;
            return new DecisionServiceProxy(new RestClientDecisionService(new OAuthTokenService(serviceUri)), serviceUri);
        }
    }
}
