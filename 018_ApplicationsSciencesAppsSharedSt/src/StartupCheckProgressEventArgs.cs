using System;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic
{
    /// <summary>
    /// The percentage of the start-up checks run so far.
    /// </summary>
    public class StartupCheckProgressEventArgs : EventArgs
    {
        public StartupCheckProgressEventArgs(int progress)
        {
            Progress = progress;
        }

        public int Progress { get; }
    }
}
