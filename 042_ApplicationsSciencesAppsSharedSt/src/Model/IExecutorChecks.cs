/*
 * Contract for running startup checks: load them, run them one after another or in parallel, reset
 * them or activate a trial, and report per-check results, progress and overall success through
 * events.
 */
using System;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic;

namespace Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Model
{
    public interface IExecutorChecks
    {
        event EventHandler ChecksPassed;
        event EventHandler<StartupCheckEventArgs> CheckExecuted;
        event EventHandler<StartupCheckProgressEventArgs> CheckProgressChanged;

        bool ExecuteStartupChecks();

        void ExecuteStartupChecksInParallel();

        void LoadStartupChecks();

        void ResetAll();

        void ActivateTrial();
    }
}
