/*
 * Runs the function on the caller's thread and returns its result as an already completed task;
 * exceptions propagate directly.
 */
using System;
using System.Threading.Tasks;

namespace Raldano.Rpc
{
    public class NegligentSynchronousTaskProcessor : ISynchronousTaskProcessor
    {
        public Task<TResult> RunSynchronousTaskAsync<TResult>(Func<TResult> innerTask)
        {
            return Task.FromResult(innerTask());
        }
    }
}
