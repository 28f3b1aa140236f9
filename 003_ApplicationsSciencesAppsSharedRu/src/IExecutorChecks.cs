/*
 * Declares a contract for asynchronously loading runtime checks, running them, and reporting
 * completion through an event carrying a RuntimeCheckEvent.
 */
using Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Models;
using System;
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Interfaces
{
    public interface IExecutorChecks
    {
        event EventHandler<RuntimeCheckEvent> OnExecutionDone;
        Task<bool> LoadRuntimeChecksAsync();
        void ExecuteRuntimeChecks();
    }
}
