/*
 * Declares the calls through which acquisition code pushes area selections, area and run states,
 * name-value records, decisions, sessions and the application state to the decision service, plus
 * two reads: the current run and one area. Two empty interfaces extend it, a bypass sink and a
 * logic sink, so each implementation can be registered and resolved under its own type.
 */
using System.Threading.Tasks;
using DecisionService.Data.Enums;
using DecisionService.Data.Models;

namespace Applications.SciencesAppsShared.DecisionService.Connection
{
    /// <summary>
    /// What the acquisition reports to the decision service.
    /// </summary>
    public interface IDecisionServiceConnectionSink
    {
        Run CurrentRun { get; }
        Task NotifyAreaSelectionAsync(int? parentId, int areaId, AreaType areaType);
        Task NotifyAreasSelectionAsync(int? parentId, int[] areaIds, AreaType areaType);
        Task NotifyNameValueRecordAsync(string recordName, string recordValue, string setBy, int? areaId = null);
        Task NotifyAreaStateChangeAsync(int areaId, AreaType areaType, AcquisitionState acquisitionState);
        /// <summary>
        /// Batch form of NotifyAreaStateChangeAsync: it takes an array of area ids and an array of
        /// states for one area type.
        /// </summary>
        Task NotifyAreaStateChangesAsync(int[] areaIds, AreaType areaType, AcquisitionState[] acquisitionStates);
        Task NotifyRunStateAsync(int sessionId, bool active);
        Task NotifySessionCreatedAsync(int sessionId, string sessionName, GridType gridType);
        Task NotifySelectedDecisionAsync(int areaId, DecisionType decisionType, string decisionValue, string decisionMaker, string details);
        Task NotifyCurrentApplicationStateAsync(EngineState state, string details, int? sessionId = null, int? areaId = null);
        Task RegisterAreaAsync(int sessionId, int areaId, AreaType areaType, int? parentId = null);
        /// <summary>
        /// Unlike its neighbours this name has no Async suffix, though it also returns a Task.
        /// </summary>
        Task DeleteMatchingDecision(int sessionId, int gridSquareId, DecisionType decisionType);
        Task<Area> GetAreaAsync(int sessionId, int areaId);
    }
}
