using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.Types
{
    /// <summary>
    /// Runs an action for each item in parallel; when actions fail, the first failure is thrown
    /// itself (not wrapped) once all items have run.
    /// </summary>
    public static class ParallelHelper
    {
        public static void SafeParallelForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            try
            {
                Parallel.ForEach(items, action);
            }
            catch (AggregateException e) when (e.InnerExceptions.Count > 0)
            {
                throw e.InnerExceptions.First();
            }
        }
    }
}
