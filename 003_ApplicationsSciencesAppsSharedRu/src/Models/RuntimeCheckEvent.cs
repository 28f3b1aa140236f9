using System;

namespace Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Models
{
    /// <summary>
    /// Raised when the runtime checks are done or one of them is violated.
    /// </summary>
    public class RuntimeCheckEvent : EventArgs
    {
    }
}
