/*
 * Declares the queries acquisition code makes to the decision service: stage delay, autofocus
 * defocus, inclusion, four kinds of decision record, and the service configuration.
 * DecisionServiceModule registers either DecisionServiceConnection or
 * OfflineDecisionServiceConnectionSource as this interface, one instance per container, depending
 * on the startup-check helper.
 */
using System;
using System.Threading.Tasks;
using DecisionService.Data.Enums;
using DecisionService.Data.Models;

namespace Applications.SciencesAppsShared.DecisionService.Connection
{
    /// <summary>
    /// The decisions that the acquisition asks the decision service for.
    /// </summary>
    public interface IDecisionServiceConnectionSource
    {
        bool IsServiceAvailable { get; }
        /// <summary>
        /// Each per-area query defaults pluginType to Microscope when the caller omits it.
        /// </summary>
        Task<TimeSpan> GetStageDelayAsync(int sessionId, int targetLocationId, PluginType pluginType = PluginType.Microscope);
        Task<double> GetAutoFocusDefocusAsync(int sessionId, int targetLocationId, PluginType pluginType = PluginType.Microscope);
        Task<bool> GetIncludeDecisionAsync(int sessionId, int areaId, PluginType pluginType = PluginType.Microscope);
        /// <summary>
        /// The four decision-record queries take their timeout in whole seconds.
        /// </summary>
        Task<DecisionRecord> GetFoilHoleSelectionDecisionAsync(int sessionId, int areaId, int timeoutInSeconds, PluginType pluginType = PluginType.Microscope);
        Task<DecisionRecord> GetGridSquareDecisionAsync(int sessionId, int areaId, int timeoutInSeconds, PluginType pluginType = PluginType.Microscope);
        Task<DecisionRecord> GetIceThicknessDecision(int sessionId, int areaId, int timeoutInSeconds, PluginType pluginType = PluginType.Microscope);
        Task<DecisionRecord> GetFoilHoleFindingDecisionAsync(int sessionId, int areaId, int timeoutInSeconds, PluginType pluginType = PluginType.Microscope);
        Task<DecisionServiceConfiguration> GetDecisionServiceConfigurationAsync();
    }
}
