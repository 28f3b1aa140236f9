using System;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic
{
    /// <summary>
    /// The answers that the user may give to the results of a start-up check run.
    /// </summary>
    [Flags]
    public enum Response
    {
        None = 0,
        Retry = 1,
        Ignore = 2,
        Quit = 4,
        Reset = 8,
        ActivateLicense = 16,
    }
}
