using System;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces
{
    /// <summary>
    /// Holds the start-up checks and runs them in dependency order, reporting progress and the
    /// results that need the user.
    /// </summary>
    public interface IStartupChecksRunner
    {
        event EventHandler<StartupCheckEventArgs> CheckExecuted;

        event EventHandler<StartupCheckProgressEventArgs> CheckProgressChanged;

        /// <summary>
        /// Raised at the end of every run: true when every check passed.
        /// </summary>
        event EventHandler<bool> ChecksCompleted;

        void AddStartupCheck(IStartupCheck startupCheck);

        void AddDependency(Type check, Type dependingOnCheck);

        bool RunStartupChecks();

        void RunStartupChecksInParallel();

        void ResetAll();

        void ActivateTrial();
    }
}
