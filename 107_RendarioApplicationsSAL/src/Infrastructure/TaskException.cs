/*
 * Extension that logs a task's failures without awaiting it: a continuation runs only on fault,
 * flattens nested AggregateExceptions and logs each inner exception separately through SalLogger.
 */
using System;
using System.Threading.Tasks;

namespace Rendario.Applications.SAL.Infrastructure
{
    public static class TaskException
    {
        public static void LogExceptions(this Task task)
        {
            task.ContinueWith(t =>
            {
                if (t.Exception != null)
                {
                    foreach (var e in t.Exception.Flatten().InnerExceptions)
                    {
                        SalLogger.LogException(e, "");
                    }
                }
            }, TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
