/*
 * Whether the decision service is enabled, and the address DecisionServiceProxyFactory connects
 * to.
 */
namespace Applications.SciencesAppsShared.DecisionService.Connection
{
    public interface IDecisionServiceConfigProvider
    {
        bool IsEnabled { get; }
        string ServiceUri { get; }
    }
}
