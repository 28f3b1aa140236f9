using System;
using Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Models;

namespace Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Interfaces
{
    /// <summary>
    /// One condition that must hold while the application runs; raises Violated when it no longer holds.
    /// </summary>
    public interface IRuntimeCheck
    {
        event EventHandler<RuntimeCheckEvent> Violated;

        string Id { get; }

        /// <summary>
        /// Evaluates the condition now and raises Violated when it does not hold.
        /// </summary>
        void ForceCheck();

        /// <summary>
        /// Stops watching the instrument; the check raises nothing afterwards.
        /// </summary>
        void DisableOnShutdown();
    }
}
