// Stand-in for the decision service client library's proxy contract (the calls its callers make).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DecisionService.Data.Enums;
using DecisionService.Data.Models;

namespace DecisionService.Client
{
    public interface IDecisionServiceProxy
    {
        Task<string> GetServiceVersionAsync(TimeSpan timeout);
        Task<DecisionServiceConfiguration> GetDecisionServiceConfiguration(TimeSpan timeout);
        Task<DecisionRecord> GetTimedDecisionAsync(Guid sessionId, int areaId, int timeoutInSeconds, DecisionType decisionType, PluginType pluginType);
        Task<DecisionRecord> GetLatestDecisionAsync(Guid sessionId, int areaId, DecisionType decisionType, PluginType pluginType);
        Task<IEnumerable<DecisionRecord>> GetAllDecisionsAsync(Guid sessionId, int areaId, PluginType pluginType);
        Task<bool> IsSessionRegisteredAsync(Guid sessionId);
    }
}
