/*
 * Creates decision service proxies; the module registers it only when the real service is used.
 */
using DecisionService.Client;

namespace Applications.SciencesAppsShared.DecisionService.Connection
{
    public interface IDecisionServiceProxyFactory
    {
        IDecisionServiceProxy CreateProxy();
    }
}
