/*
 * Contract for obtaining a validatable decision from an external or an internal call, each taking
 * session and area ids, with a feature flag.
 */
using System;
using Applications.SciencesAppsShared.DecisionService.Validation;

namespace Applications.SciencesAppsShared.DecisionService.Switches
{
    public interface IDecisionProviderSwitch
    {
        T GetDecision<T>(Func<int, int, T> externalCall, Func<int, int, T> internalCall, int sessionId, int areaId, bool isFeatureEnabled)
            where T : IValidatable;
    }
}
