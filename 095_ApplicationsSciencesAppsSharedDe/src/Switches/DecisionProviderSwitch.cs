/*
 * Picks a decision for a session and area from either an external call or an internal fallback.
 * The external call is used only when the service is enabled and the caller's feature flag is set.
 * Exceptions are sorted by type into fallbacks that log at different levels, and a null or invalid
 * external result also falls back. Every returned value gets Details set to a text naming where it
 * came from. Both delegates receive the session id and the area id in that order.
 */
using Applications.SciencesAppsShared.DecisionService.Connection;
using Applications.SciencesAppsShared.DecisionService.Validation;
using Rendario.Applications.Common.Logging;
using System;

namespace Applications.SciencesAppsShared.DecisionService.Switches
{
    public class DecisionProviderSwitch : IDecisionProviderSwitch
    {
        private IDecisionServiceConfigProvider ServiceStatusProvider { get; }

        public DecisionProviderSwitch(IDecisionServiceConfigProvider decisionServiceStatusProvider)
        {
            ServiceStatusProvider = decisionServiceStatusProvider ?? throw new ArgumentNullException(nameof(decisionServiceStatusProvider));

            // Logged once at construction; IsEnabled is read again on every call, so later
            // behaviour can differ from this message.
            Log.Developer1.Information($"Decision Service is enabled: {ServiceStatusProvider.IsEnabled}.");
        }

        public T GetDecision<T>(Func<int, int, T> externalCall, Func<int, int, T> internalCall, int sessionId, int areaId, bool isFeatureEnabled)
            where T : IValidatable
        {
            // Both flags must hold. For example, enabled with isFeatureEnabled false goes straight
            // to the internal call.
            if (ServiceStatusProvider.IsEnabled && isFeatureEnabled)
            {
                T decisionServiceResponse;
                try
                {
                    decisionServiceResponse = externalCall(sessionId, areaId);
                }
                catch (ArgumentException ae)
                {
                    return FallbackToInternalDecisionWhenParsingFails<T>(internalCall, sessionId, areaId, ae);
                }
                catch (InvalidOperationException ioe)
                {
                    return FallbackToInternalDecisionWhenNoDecisionReturned<T>(internalCall, sessionId, areaId, ioe);
                }
                catch (Exception e)
                {
                    return FallbackToInternalDecisionWhenExceptionOccurs<T>(internalCall, sessionId, areaId, e);
                }

                // A null response or one whose IsValid returns false is discarded in favour of the
                // internal call.
                if (decisionServiceResponse != null && decisionServiceResponse.IsValid())
                {
                    // Any Details already set by the external call is overwritten.
                    decisionServiceResponse.Details = "Using the value received from decision service";

                    return decisionServiceResponse;
                }

                return FallbackToInternalDecisionWhenValidationFails(internalCall, sessionId, areaId);
            }
            else
                return UseInternalDecisionWhenDecisionServiceDisabled(internalCall, sessionId, areaId);
        }
        #region helpers
        private static T FallbackToInternalDecisionWhenNoDecisionReturned<T>(Func<int, int, T> internalCall, int sessionId, int areaId, InvalidOperationException ioe)
            where T : IValidatable
        {
            // Only the exception message is logged, at Information level.
            Log.Developer1.Information("There is no decision at decision service: using the default value: " + ioe.Message);

            return FallbackToInternalDecision(internalCall, sessionId, areaId, "There is no decision at decision service: using the default value");
        }

        private static T FallbackToInternalDecisionWhenParsingFails<T>(Func<int, int, T> internalCall, int sessionId, int areaId, ArgumentException ae)
            where T : IValidatable
        {
            Log.Developer1.Information("Decision service value is not valid: using the default value: " + ae.Message);

            return FallbackToInternalDecision(internalCall, sessionId, areaId, "Decision service value is not valid: using the default value");
        }

        private static T FallbackToInternalDecisionWhenExceptionOccurs<T>(Func<int, int, T> internalCall, int sessionId, int areaId, Exception e)
            where T : IValidatable
        {
            // Unexpected exceptions are logged at Error level with the full exception text, unlike
            // the two typed cases.
            Log.Developer1.Error($"{"Cannot get a decision from decision service: using the default value"}: {e}");

            return FallbackToInternalDecision(internalCall, sessionId, areaId, "Cannot get a decision from decision service: using the default value");
        }

        private static T FallbackToInternalDecisionWhenValidationFails<T>(Func<int, int, T> internalCall, int sessionId, int areaId)
            where T : IValidatable
        {
            // There is no exception here, so nothing is logged before falling back.
            return FallbackToInternalDecision(internalCall, sessionId, areaId, "Decision service value is not valid: using the default value");
        }

        private static T UseInternalDecisionWhenDecisionServiceDisabled<T>(Func<int, int, T> internalCall, int sessionId, int areaId)
            where T : IValidatable
        {
            return FallbackToInternalDecision(internalCall, sessionId, areaId, "Decision Service seems to be disabled, Hence using default value. What? How did i get here if its disabled");
        }

        /// <summary>
        /// Shared tail of every fallback. The internal call is not guarded, so anything it throws
        /// propagates to the caller of GetDecision.
        /// </summary>
        private static T FallbackToInternalDecision<T>(Func<int, int, T> internalCall, int sessionId, int areaId, string details)
            where T : IValidatable
        {
            var byWeb = internalCall(sessionId, areaId);
            // Details is set on the same value that is returned, so callers can see which path
            // produced it.
            byWeb.Details = details;
            return byWeb;
        }

        private static ILogMessage Log { get; } = new LogMessage(nameof(DecisionProviderSwitch), typeof(DecisionProviderSwitch));
        #endregion
    }
}
