// Stand-in for the decision service client library's proxy: each call GETs a resource of the service at its address.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DecisionService.Data.Enums;
using DecisionService.Data.Models;

namespace DecisionService.Client
{
    public class DecisionServiceProxy : IDecisionServiceProxy
    {
        private static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(30);

        private RestClientDecisionService RestClient { get; }
        private string ServiceUri { get; }

        public DecisionServiceProxy(RestClientDecisionService restClient, string serviceUri)
        {
            RestClient = restClient;
            ServiceUri = serviceUri.TrimEnd('/');
        }

        public Task<string> GetServiceVersionAsync(TimeSpan timeout)
            => RestClient.GetStringAsync($"{ServiceUri}/version", timeout);

        public Task<DecisionServiceConfiguration> GetDecisionServiceConfiguration(TimeSpan timeout)
            => RestClient.GetAsync<DecisionServiceConfiguration>($"{ServiceUri}/configuration", timeout);

        public Task<DecisionRecord> GetTimedDecisionAsync(Guid sessionId, int areaId, int timeoutInSeconds, DecisionType decisionType, PluginType pluginType)
            => RestClient.GetAsync<DecisionRecord>(
                $"{ServiceUri}/sessions/{sessionId}/areas/{areaId}/decisions/{decisionType}?plugin={pluginType}&wait={timeoutInSeconds}",
                TimeSpan.FromSeconds(timeoutInSeconds) + DefaultTimeout);

        public Task<DecisionRecord> GetLatestDecisionAsync(Guid sessionId, int areaId, DecisionType decisionType, PluginType pluginType)
            => RestClient.GetAsync<DecisionRecord>($"{ServiceUri}/sessions/{sessionId}/areas/{areaId}/decisions/{decisionType}?plugin={pluginType}", DefaultTimeout);

        public Task<IEnumerable<DecisionRecord>> GetAllDecisionsAsync(Guid sessionId, int areaId, PluginType pluginType)
            => RestClient.GetAsync<IEnumerable<DecisionRecord>>($"{ServiceUri}/sessions/{sessionId}/areas/{areaId}/decisions?plugin={pluginType}", DefaultTimeout);

        public Task<bool> IsSessionRegisteredAsync(Guid sessionId)
            => RestClient.GetAsync<bool>($"{ServiceUri}/sessions/{sessionId}/registered", DefaultTimeout);
    }
}
