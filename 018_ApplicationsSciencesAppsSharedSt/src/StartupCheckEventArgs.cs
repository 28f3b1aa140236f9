using System;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic
{
    /// <summary>
    /// The results of a run that need the user, with how far the run got and the answers allowed.
    /// </summary>
    public class StartupCheckEventArgs : EventArgs
    {
        public StartupCheckEventArgs(IReadOnlyList<ResultDescription> results, int progress, Response allowedResponse)
        {
            Results = results;
            Progress = progress;
            AllowedResponse = allowedResponse;
        }

        public IReadOnlyList<ResultDescription> Results { get; }

        public int Progress { get; }

        public Response AllowedResponse { get; }
    }
}
