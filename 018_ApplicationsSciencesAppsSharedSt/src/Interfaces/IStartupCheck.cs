using System;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces
{
    /// <summary>
    /// One start-up check: it runs after the checks of the types it depends on.
    /// </summary>
    public interface IStartupCheck
    {
        IEnumerable<Type> Dependencies { get; }

        ResultDescription Perform();
    }
}
