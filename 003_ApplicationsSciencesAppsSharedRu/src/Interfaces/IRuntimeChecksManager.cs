using System;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Models;

namespace Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Interfaces
{
    /// <summary>
    /// Holds the runtime checks, forwards their violations, and lets a caller suspend one while it
    /// changes what the check watches.
    /// </summary>
    public interface IRuntimeChecksManager
    {
        event EventHandler<RuntimeCheckEvent> OnRuntimeCheckViolated;

        string[] AvailableRuntimeChecks { get; }

        Task<bool> LoadRuntimeChecksAsync();

        void AddRuntimeCheck(IRuntimeCheck check);

        bool AddActiveRuntimeCheck(IRuntimeCheck check);

        bool RemoveActiveRuntimeCheck(IRuntimeCheck check);

        IRuntimeCheck DequeuePendingCheck();

        IDisposable SuspendRuntimeCheck(string id);

        void DisableChecksOnShutdown();
    }
}
