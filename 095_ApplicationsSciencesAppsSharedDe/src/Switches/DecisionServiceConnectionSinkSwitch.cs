/*
 * Routes decision service sink calls to either a real sink or a bypass sink. The choice is made on
 * every call by EnabledAndConnected: the service must be enabled and the user logged in to DMP.
 * Each interface method wraps its arguments in a lambda and hands it to Call, which picks the
 * target at that moment. CurrentRun follows the same rule. Because the routing reads live state, a
 * login change takes effect on the next call without swapping any field. The login-change handler
 * subscribed in the constructor only writes log entries.
 */
using Applications.SciencesAppsShared.DecisionService.Connection;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using DecisionService.Data.Enums;
using DecisionService.Data.Models;
using Rendario.Applications.Common.Logging;
using System;
using System.Threading.Tasks;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.DecisionService.Switches
{
    public class DecisionServiceConnectionSinkSwitch : IDecisionServiceConnectionSink
    {
        /// <summary>
        /// Evaluated on every read, so successive reads may come from different sinks if login or
        /// configuration changes in between.
        /// </summary>
        public Run CurrentRun => EnabledAndConnected ? DecisionServiceConnectionSink.CurrentRun : DecisionServiceConnectionSinkByPass.CurrentRun;

        private IDecisionServiceConfigProvider ServiceConfigProvider { get; }
        private IDMPLoginModel DMPLoginModel { get; }

        /// <summary>
        /// Both sinks are assigned only in the constructor and must be non-null there; the switch
        /// never replaces them.
        /// </summary>
        private IDecisionServiceConnectionSinkLogic DecisionServiceConnectionSink { get; set; }
        private IDecisionServiceConnectionSinkByPass DecisionServiceConnectionSinkByPass { get; set; }

        /// <summary>
        /// Enabled but logged out uses the bypass, and so does disabled but logged in. Only enabled
        /// and logged in reaches the real sink.
        /// </summary>
        private bool EnabledAndConnected => ServiceConfigProvider.IsEnabled && DMPLoginModel.LoggedIn;

        public DecisionServiceConnectionSinkSwitch(
            IDecisionServiceConfigProvider decisionServiceConfigProvider,
            IDecisionServiceConnectionSinkLogic decisionServiceConnectionSink,
            IDecisionServiceConnectionSinkByPass decisionServiceConnectionSinkByPass,
            IDMPLoginModel dmpLoginModel)
        {
            ServiceConfigProvider = decisionServiceConfigProvider.ThrowWhenNull(nameof(decisionServiceConfigProvider));
            DecisionServiceConnectionSink = decisionServiceConnectionSink.ThrowWhenNull(nameof(decisionServiceConnectionSink));
            DecisionServiceConnectionSinkByPass = decisionServiceConnectionSinkByPass.ThrowWhenNull(nameof(decisionServiceConnectionSinkByPass));
            DMPLoginModel = dmpLoginModel.ThrowWhenNull(nameof(dmpLoginModel));

            // Routing does not depend on this handler, because EnabledAndConnected reads LoggedIn
            // directly.
            DMPLoginModel.Events.LoggedInChanged += OnLoggedInChanged;
        }

        public Task NotifyAreaSelectionAsync(int? parentId, int areaId, AreaType areaType)
        {
            // The lambda captures the arguments, and Call decides the target before the sink
            // method runs. A login change after that does not redirect work that has already
            // started.
            return Call(x => x.NotifyAreaSelectionAsync(parentId, areaId, areaType));
        }

        public Task NotifyAreasSelectionAsync(int? parentId, int[] areaIds, AreaType areaType)
        {
            return Call(x => x.NotifyAreasSelectionAsync(parentId, areaIds, areaType));
        }

        public Task NotifyNameValueRecordAsync(string recordName, string recordValue, string setBy, int? areaId = null)
        {
            return Call(x => x.NotifyNameValueRecordAsync(recordName, recordValue, setBy, areaId));
        }

        public Task NotifyAreaStateChangeAsync(int areaId, AreaType areaType, AcquisitionState acquisitionState)
        {
            return Call(x => x.NotifyAreaStateChangeAsync(areaId, areaType, acquisitionState));
        }

        public Task NotifyAreaStateChangesAsync(int[] areaIds, AreaType areaType, AcquisitionState[] acquisitionStates)
        {
            return Call(x => x.NotifyAreaStateChangesAsync(areaIds, areaType, acquisitionStates));
        }

        public Task NotifyRunStateAsync(int sessionId, bool active)
        {
            return Call(x => x.NotifyRunStateAsync(sessionId, active));
        }

        public Task NotifySessionCreatedAsync(int sessionId, string sessionName, GridType gridType)
        {
            return Call(x => x.NotifySessionCreatedAsync(sessionId, sessionName, gridType));
        }

        public Task NotifySelectedDecisionAsync(int areaId, DecisionType decisionType, string decisionValue, string decisionMaker, string details)
        {
            return Call(x => x.NotifySelectedDecisionAsync(areaId, decisionType, decisionValue, decisionMaker, details));
        }

        public Task NotifyCurrentApplicationStateAsync(EngineState state, string details, int? sessionId = null, int? areaId = null)
        {
            return Call(x => x.NotifyCurrentApplicationStateAsync(state, details, sessionId, areaId));
        }

        public Task RegisterAreaAsync(int sessionId, int areaId, AreaType areaType, int? parentId = null)
        {
            return Call(x => x.RegisterAreaAsync(sessionId, areaId, areaType, parentId));
        }

        /// <summary>
        /// The grid square id is passed through unchanged as the sink's second argument.
        /// </summary>
        public Task DeleteMatchingDecision(int sessionId, int gridSquareId, DecisionType decisionType)
        {
            return Call(x => x.DeleteMatchingDecision(sessionId, gridSquareId, decisionType));
        }

        public Task<Area> GetAreaAsync(int sessionId, int areaId)
        {
            // Calls that return data use the generic overload of Call, so the bypass sink must
            // also supply an Area result.
            return Call(x => x.GetAreaAsync(sessionId, areaId));
        }


        #region Helpers
        /// <summary>
        /// The chosen sink's task is returned without awaiting it. A synchronous throw from the
        /// sink surfaces here, and a faulted task surfaces to whoever awaits it.
        /// </summary>
        private Task Call(Func<IDecisionServiceConnectionSink, Task> instance)
        {
            if (!EnabledAndConnected)
                return instance(DecisionServiceConnectionSinkByPass);

            return instance(DecisionServiceConnectionSink);
        }

        /// <summary>
        /// Same routing rule as the non-generic overload, used for calls that return a value.
        /// </summary>
        private Task<T> Call<T>(Func<IDecisionServiceConnectionSink, Task<T>> instance)
        {
            if (!EnabledAndConnected)
                return instance(DecisionServiceConnectionSinkByPass);

            return instance(DecisionServiceConnectionSink);
        }

        /// <summary>
        /// The tuple's Username is ignored; only LoggedIn selects which message is written.
        /// </summary>
        private void OnLoggedInChanged((bool LoggedIn, string Username) args)
        {
            // When the service is disabled, every call goes to the bypass anyway, so login changes
            // are not logged.
            if (!ServiceConfigProvider.IsEnabled)
            {
                return;
            }

            bool isLoggedIn = args.LoggedIn;
            if (isLoggedIn)
            {
                Log.Developer2.Information("User connected to DMP. Using DecisionServiceConnectionSink");
            }
            else
            {
                Log.Developer2.Information("User disconnected from DMP. Using DecisionServiceConnectionSinkByPass");
            }
        }

        /// <summary>
        /// Static logger shared by all instances and tagged with this class's name.
        /// </summary>
        private static ILogMessage Log { get; } = new LogMessage(nameof(DecisionServiceConnectionSinkSwitch), typeof(DecisionServiceConnectionSinkSwitch));
        #endregion
    }
}
