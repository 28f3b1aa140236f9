/*
 * Wraps IDispatcher.Post so that work queued on the dispatcher can be awaited. Each overload
 * creates a TaskCompletionSource, posts a delegate that completes it, and returns its task right
 * away, before the work has run. The action-only overload routes through the Func overload, so all
 * overloads except the first share the same result, cancellation and error handling.
 */
using System;
using System.Threading.Tasks;
using Core.Shared.Utilities.Interfaces.Dispatcher;

namespace Core.Shared.Utilities.Extensions
{
    public static class DispatcherExtensions
    {
        /// <summary>
        /// The action itself must set a result, cancellation or exception on the source. Exceptions
        /// it throws are not captured here, and if it never completes the source, the returned task
        /// never finishes.
        /// </summary>
        public static Task<TResult> PostAsync<TResult>(this IDispatcher dispatcher, Action<TaskCompletionSource<TResult>> action)
        {
            var taskCompletionSource = new TaskCompletionSource<TResult>();

            dispatcher.Post(() =>
                            {
                                action.Invoke(taskCompletionSource);
                            }, DispatcherPriority.Normal, "");

            return taskCompletionSource.Task;
        }

        public static Task<TResult> PostAsync<TResult>(this IDispatcher dispatcher, Func<TResult> function, DispatcherPriority priority = DispatcherPriority.Normal, string context = "")
        {
            var taskCompletionSource = new TaskCompletionSource<TResult>();

            dispatcher.Post(() =>
                            {
                                try
                                {
                                    TResult result = function.Invoke();
                                    taskCompletionSource.SetResult(result);
                                }
                                catch (OperationCanceledException)
                                {
                                    taskCompletionSource.SetCanceled();
                                }
                                catch (Exception ex)
                                {
                                    taskCompletionSource.SetException(ex);
                                }
                            }, priority, context);

            return taskCompletionSource.Task;
        }

        public static Task PostAsync(this IDispatcher dispatcher, Action action, DispatcherPriority priority = DispatcherPriority.Normal, string context = "")
        {
            // The action is wrapped as a function returning true, so the task's value is discarded
            // and it is returned as a plain Task.
            return dispatcher.PostAsync(() =>
                                        {
                                            action.Invoke();
                                            return true;
                                        }, priority, context);
        }
    }
}
