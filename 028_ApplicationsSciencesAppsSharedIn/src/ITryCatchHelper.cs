using System;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>The contract of <see cref="TryCatchHelper"/>, as its callers use it.</summary>
    public interface ITryCatchHelper
    {
        T ExecuteGetInTryCatchAll<T>(Func<T> function, string nameToBeShownInTheUI);
        void ExecuteSetInTryCatchAll(Action action, string nameToBeShownInTheUI);
    }
}
