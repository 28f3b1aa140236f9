using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks
{
    /// <summary>
    /// A start-up check that names the check types it must run after.
    /// </summary>
    public abstract class CheckWithDependencies : IStartupCheck
    {
        private readonly List<Type> dependencies;

        protected CheckWithDependencies(params Type[] dependencies)
        {
            this.dependencies = new List<Type>(dependencies ?? Array.Empty<Type>());
        }

        public IEnumerable<Type> Dependencies => dependencies;

        public abstract ResultDescription Perform();
    }
}
