using Applications.SciencesAppsShared.DecisionService.Constants;
using DecisionService.Client;
using DecisionService.Data.Enums;
using DecisionService.Data.Models;
using Rendario.Applications.Common.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using static JalsaFen.Core.Utilities.Extensions.GenericsUtils;

namespace Applications.SciencesAppsShared.DecisionService.Connection
{
    public class DecisionServiceConnection : IDecisionServiceConnectionSource
    {
        #region Fields

        /// <summary>
        /// Static, so one availability state is shared by all instances; null means the startup
        /// check has not run yet.
        /// </summary>
        private static bool? _isServiceAvailable;

        /// <summary>
        /// Set a default timeout for all calls to the DS server to 3 seconds.
        /// If OMP receives a message via the ZMQ subscriptions in between these three seconds, the message should already be cached.
        /// If no message is received within 3 seconds, the call aborts without result.
        /// </summary>
        public const int DecisionServiceCallTimeout = 3;

        #endregion 

        #region Properties

        /// <summary>
        /// Logger injected through the internal constructor; the public constructor creates a
        /// LogMessage itself.
        /// </summary>
        private ILogMessage LogService { get; }
        private IDecisionServiceProxy ServiceProxy { get; }

        /// <summary>
        /// Indicates if Decision Service was started for the plugin. When the service is unavailable,
        /// the EPU methods should be used instead for all functionality.
        /// </summary>
        public bool IsServiceAvailable
        {
            get
            {
                if (_isServiceAvailable == null)
                {
                    // Reading before the value is set fails fast rather than reporting a guessed
                    // availability.
                    throw new InvalidOperationException("DecisionServiceStartupCheck needs to be executed before calling this property");
                }

                return (bool)_isServiceAvailable;
            }
        }

        #endregion

        #region Constructors

        public DecisionServiceConnection(IDecisionServiceProxyFactory decisionServiceProxyFactory)
            : this(decisionServiceProxyFactory, new LogMessage("DecisionServiceConnection", typeof(DecisionServiceConnection)))
        {
        }

        // For testing only
        internal DecisionServiceConnection(IDecisionServiceProxyFactory decisionServiceProxyFactory, ILogMessage log)
        {
            // The proxy is created once here and reused for every call made through this
            // connection.
            ServiceProxy = decisionServiceProxyFactory.ThrowWhenNull(nameof(decisionServiceProxyFactory)).CreateProxy();
            LogService = log.ThrowWhenNull(nameof(log));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Get Stage Delay from decision service.
        /// </summary>
        /// <param name="sessionId">Current sessionId</param>
        /// <param name="targetLocationId">Current locationId</param>
        /// <returns>Stage delay</returns>
        /// <exception cref="ArgumentException">Thrown when service returns an invalid stage settle delay decision.</exception>
        public virtual async Task<TimeSpan> GetStageDelayAsync(int sessionId, int targetLocationId, PluginType pluginType = PluginType.Microscope)
        {
            var decisionType = DecisionType.StageSettlingTime;

            var stageDelayDecision = await GetDecisionAsync(decisionType,
                () => GetLatestDecisionAsync(sessionId, targetLocationId, decisionType, pluginType));

            // Fail if decision missing.
            if (stageDelayDecision == null)
            {
                // A null record arrives only if GetDecisionAsync did not already throw for an
                // invalid result.
                throw new ArgumentException("Decision service returned an invalid decision.");
            }

            // Fail if value can not be parsed.
            if (double.TryParse(stageDelayDecision.DecisionValue, NumberStyles.Float, CultureInfo.InvariantCulture, out var delayInSeconds))
            {
                // Value is seconds, e.g. "1.5" becomes a delay of 1500 ms.
                return TimeSpan.FromSeconds(delayInSeconds);
            }

            throw new ArgumentException("Decision service returned an invalid decision value.");
        }

        /// <summary>
        /// Get AutoFocus defocus decision from decision service.
        /// </summary>
        /// <param name="sessionId">Current sessionID</param>
        /// <param name="targetLocationId">Current locationID</param>
        /// <returns>Defocus value</returns>
        /// <exception cref="ArgumentException">Thrown when service returns an invalid auto focus decision.</exception>
        public virtual async Task<double> GetAutoFocusDefocusAsync(int sessionId, int targetLocationId, PluginType pluginType = PluginType.Microscope)
        {
            var decisionType = DecisionType.AutofocusDefocus;

            var autofocusDefocusDecision = await GetDecisionAsync(decisionType,
                () => GetLatestDecisionAsync(sessionId, targetLocationId, decisionType, pluginType));

            // Fail if decision missing.
            if (autofocusDefocusDecision == null)
            {
                throw new ArgumentException("Decision service returned an invalid decision.");
            }

            // Fail if value can not be parsed.
            if (double.TryParse(autofocusDefocusDecision.DecisionValue, NumberStyles.Float, CultureInfo.InvariantCulture, out var defocusValue))
            {
                return defocusValue;
            }

            throw new ArgumentException("Decision service returned an invalid decision value.");
        }

        /// <summary>
        /// Get the include decision for the given session/areaid
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public virtual async Task<bool> GetIncludeDecisionAsync(int sessionId, int areaId, PluginType pluginType = PluginType.Microscope)
        {
            var decisionType = DecisionType.Include;

            // Unlike the other calls, this scans all decisions for the area and keeps only the
            // newest non-EPU one.
            var decision = await GetDecisionAsync(decisionType,
               () => GetLatestIncludedDecisionAsync(sessionId, areaId, decisionType, pluginType));

            // Fail if decision missing.
            if (decision == null)
            {
                throw new ArgumentException("Decision service returned an invalid include decision.");
            }

            // Only "true" or "false" (any case, surrounding whitespace allowed) parse; anything
            // else throws.
            if (bool.TryParse(decision.DecisionValue, out var include))
            {
                return include;
            }

            throw new ArgumentException("Decision service returned an invalid include decision value.");
        }

        /// <summary>
        /// Get selection (exclusion) decision from decision service.
        /// </summary>
        /// <param name="sessionId">Current sessionID</param>
        /// <param name="targetLocationId">Current locationID</param>
        /// <returns>DecisionRecord</returns>
        public virtual async Task<DecisionRecord> GetFoilHoleSelectionDecisionAsync(int sessionId, int areaId, int timeoutInSeconds, PluginType pluginType = PluginType.Microscope)
        {
            var decisionType = DecisionType.FoilHoleSelection;

            var decision = await GetDecisionAsync(decisionType,
                () => GetTimedDecisionAsync(sessionId, areaId, timeoutInSeconds, decisionType, pluginType));

            // Fail if decision missing.
            if (decision == null)
            {
                throw new ArgumentException("Decision service returned an invalid foil hole decision.");
            }

            return decision;
        }

        /// <summary>
        /// Get selection (exclusion) decision from decision service.
        /// </summary>
        /// <param name="sessionId">Current sessionID</param>
        /// <param name="targetLocationId">Current locationID</param>
        /// <returns>DecisionRecord</returns>
        public virtual async Task<DecisionRecord> GetGridSquareDecisionAsync(int sessionId, int areaId, int timeoutInSeconds, PluginType pluginType = PluginType.Microscope)
        {
            var decisionType = DecisionType.GridSquareSelection;

            var decision = await GetDecisionAsync(decisionType,
                () => GetTimedDecisionAsync(sessionId, areaId, timeoutInSeconds, decisionType, pluginType));

            // Fail if decision missing.
            if (decision == null)
            {
                throw new ArgumentException("Decision service returned an invalid grid square decision.");
            }

            return decision;
        }

        /// <summary>
        /// Get ice thickness decision from decision service.
        /// </summary>
        /// <param name="sessionId">Current sessionID</param>
        /// <param name="targetLocationId">Current locationID</param>
        /// <returns>DecisionRecord</returns>
        public virtual async Task<DecisionRecord> GetIceThicknessDecision(int sessionId, int areaId, int timeoutInSeconds, PluginType pluginType = PluginType.Microscope)
        {
            var decisionType = DecisionType.IceThickness;

            var decision = await GetDecisionAsync(decisionType,
                () => GetTimedDecisionAsync(sessionId, areaId, timeoutInSeconds, decisionType, pluginType));

            // Fail if decision missing.
            if (decision == null)
            {
                throw new ArgumentException("Decision service returned an invalid ice thickness decision.");
            }

            return decision;
        }

        /// <summary>
        /// Get find foil holes decision from decision service.
        /// </summary>
        /// <param name="sessionId">Current sessionID</param>
        /// <param name="targetLocationId">Current locationID</param>
        /// <returns>DecisionRecord</returns>
        public virtual async Task<DecisionRecord> GetFoilHoleFindingDecisionAsync(int sessionId, int areaId, int timeoutInSeconds, PluginType pluginType = PluginType.Microscope)
        {
            var decisionType = DecisionType.FindFoilHoles;
            
            var decision = await GetDecisionAsync(decisionType,
                () => GetTimedDecisionAsync(sessionId, areaId, timeoutInSeconds, decisionType, pluginType));

            // Fail if decision missing.
            if (decision == null)
            {
                throw new ArgumentException("Decision service returned an invalid find foil holes decision.");
            }

            return decision;
        }
        
        /// <summary>
        /// Get Decision service configuration from the decision service.
        /// </summary>
        /// <returns>Decision service configuration.</returns>
        public async Task<DecisionServiceConfiguration> GetDecisionServiceConfigurationAsync()
        {
            var actionDescription = "Decision service configuration requested";
            LogInformation(actionDescription);

            try
            {
                // Configuration calls always use the fixed 3 second timeout, not a per-call value.
                return await this.ServiceProxy.GetDecisionServiceConfiguration(TimeSpan.FromSeconds(DecisionServiceCallTimeout));
            }
            catch (InvalidOperationException ex)
            {
                LogInformation($"No decision service configuration found at decision service: {ex.Message}");
                // Rethrown after logging; callers must handle the exception.
                throw;
            }
            catch (Exception ex)
            {
                LogException(actionDescription, ex);
                throw;
            }
        }

        #endregion

        #region Internal Methods

        // For testing only
        internal static void SetIsServiceAvailable(bool? isServiceAvailable)
        {
            _isServiceAvailable = isServiceAvailable;
        }

        /// <summary>
        /// Executes decision service action and handles logging.
        /// </summary>
        /// <param name="decisionType">Type of decision</param>
        /// <param name="func">Decision service call.</param>
        /// <returns>Awaitable task containing the resulted decision service data.</returns>
        /// <exception cref="InvalidOperationException">Thrown when no decision is found. This should be used as a way to return early.</exception>
        internal async Task<DecisionRecord> GetDecisionAsync(DecisionType decisionType, Func<Task<(DecisionRecord decision, bool isValid)>> func)
        {
            var actionDescription = $"Decision requested: {decisionType}";
            LogInformation(actionDescription);

            var timer = Stopwatch.StartNew();

            try
            {
                var result = await func();

                if(!result.isValid)
                {
                    var logMessage = $"No {decisionType} decision found at decision service";
                    LogInformation(logMessage);
                    // Thrown inside the try, so the catch below logs it a second time with the
                    // message attached before rethrowing.
                    throw new InvalidOperationException(logMessage);
                }

                return result.decision;
            }
            catch (InvalidOperationException ex)
            {
                LogInformation($"No {decisionType} decision found at decision service: {ex.Message}");
                throw;
            }
            catch (Exception ex)
            {
                LogException(actionDescription, ex);
                throw;
            }
            finally
            {
                // Runs on success and failure alike, so every request logs its duration, e.g.
                // "0.250" seconds.
                timer.Stop();
                var duration = timer.Elapsed.TotalSeconds.ToString("0.000");
                LogInformation($"Execution took {duration} for action : {actionDescription}");
            }
        }

        internal async Task<(DecisionRecord decision, bool isValid)> GetTimedDecisionAsync(int sessionId, int targetLocationId, int timeoutInSeconds, DecisionType decisionType, PluginType pluginType = PluginType.Microscope)
        {
            Guid actionGuid = ConvertToGuid(sessionId);

            var decision = await ServiceProxy.GetTimedDecisionAsync(actionGuid, targetLocationId, timeoutInSeconds, decisionType, pluginType);

            var decidedBy = decision?.DecidedBy;
            // A record decided by "EPU" is rejected; a null record, or one with no DecidedBy,
            // counts as valid and is passed on.
            var isValid = string.IsNullOrWhiteSpace(decidedBy) || !decidedBy.Equals("EPU");

            return (decision, isValid);
        }

        internal async Task<(DecisionRecord decision, bool isValid)> GetLatestDecisionAsync(int sessionId, int targetLocationId, DecisionType decisionType, PluginType pluginType = PluginType.Microscope)
        {
            Guid actionGuid = ConvertToGuid(sessionId);

            var decision = await ServiceProxy.GetLatestDecisionAsync(actionGuid, targetLocationId, decisionType, pluginType);

            var decidedBy = decision?.DecidedBy;
            var isValid = string.IsNullOrWhiteSpace(decidedBy) || !decidedBy.Equals("EPU");

            return (decision, isValid);
        }

        internal async Task<(DecisionRecord decision, bool isValid)> GetLatestIncludedDecisionAsync(int sessionId, int targetLocationId, DecisionType decisionType, PluginType pluginType = PluginType.Microscope)
        {
            // No null check on the returned collection; a null result makes the Where call throw
            // ArgumentNullException.
            var decisions = await ServiceProxy.GetAllDecisionsAsync(ConvertToGuid(sessionId), targetLocationId, pluginType);

            DecisionRecord latestIncludedDecision = decisions
                .Where(x => x.DecidedBy != "EPU" && x.DecisionType == decisionType)
                .OrderByDescending(x => x.Timestamp)
                .FirstOrDefault();

            // Valid only when a matching record exists, unlike the single-decision paths, where
            // null is still valid.
            return (latestIncludedDecision, latestIncludedDecision != null);
        }

        /// <summary>
        /// Puts the int's bytes in the first four bytes of the Guid and zeros in the rest, so each
        /// session id maps to one fixed Guid; for example, 1 gives
        /// 00000001-0000-0000-0000-000000000000 on a little-endian machine.
        /// </summary>
        private static Guid ConvertToGuid(int value)
        {
            Byte[] bytes = new Byte[16];
            BitConverter.GetBytes(value).CopyTo(bytes, 0);
            return new Guid(bytes);
        }

        /// <summary>
        /// Verifies if the current sessionGuid is already used by another plugin instance.
        /// To prevent mixing plugin instances from different ASCII files under the same 
        /// SessionGUID.
        /// </summary>
        internal async Task<bool> IsSessionRegistered(Guid sessionGuid)
        {
            // Any failure is logged and reported as not registered, so the caller goes on to
            // attempt registration.
            try
            {
                bool isSessionRegistered = await ServiceProxy.IsSessionRegisteredAsync(sessionGuid);
                if (isSessionRegistered)
                {
                    // A registered session only produces this warning; returning true is what lets
                    // the caller skip registration.
                    LogWarning($"Skipping session registration. The current run is already using the session: {sessionGuid}");
                }

                return isSessionRegistered;
            }
            catch (Exception ex)
            {
                LogException($"Error trying to check session {sessionGuid} registration status. Another attempt of registration will be made.", ex);
                return false;
            }
        }

        #endregion

        #region Private Methods
        
        private void LogWarning(string informationMessage)
        {
            LogService.Developer2.Warning(informationMessage);
        }

        private void LogInformation(string informationMessage)
        {
            LogService.Developer2.Information(informationMessage);
        }

        private void LogException(string actionDescription, Exception e)
        {
            // Logs the type, the message and the full exception text including the stack trace.
            LogService.Developer2.Error($"Error trying to execute decision service action: {actionDescription}" +
                $"\nException: {e.GetType().Name}: {e.Message}" +
                $"\nDetails: {e}");
        }

        #endregion
    }
}
