/*
 * Startup-check contract; DecisionServiceModule reads ShouldRealServiceBeUsed once, in Initialize,
 * to pick the connection source.
 */
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.DecisionService.StartupChecks
{
    public interface IDecisionServiceStartupCheckHelper
    {
        bool ShouldRealServiceBeUsed { get; }
        Task<bool> CheckDecisionServiceConnectionAsync();
        void SetIsServiceAvailable(bool isServiceAvailable);
    }
}
