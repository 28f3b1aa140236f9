/*
 * Connects posting work to an IDispatcher with Task-based code by completing a
 * TaskCompletionSource from inside the posted delegate. The returned task finishes only after the
 * dispatcher has run the work.
 */
using System;
using System.Threading.Tasks;
using JalsaFen.Core.Utilities.Dispatchers;

namespace JalsaFen.Core.Utilities.Extensions
{
    public static class DispatcherExtensions
    {
        public static Task<TResult> PostAsync<TResult>
        (
            this IDispatcher dispatcher,
            Action<TaskCompletionSource<TResult>> action
        )
        {
            // The action receives the source and must complete it itself. Nothing here completes
            // it, so an action that never does leaves the task pending.
            var tcs = new TaskCompletionSource<TResult>();
            dispatcher.Post
            (
                () => action(tcs),
                DispatcherPriority.Normal
            );
            return tcs.Task;
        }


        public static Task<TResult> PostAsync<TResult>(this IDispatcher dispatcher, Func<TResult> function, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            var tcs = new TaskCompletionSource<TResult>();

            dispatcher.Post(
                () =>
                {
                    try
                    {
                        tcs.SetResult(function());
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation, including TaskCanceledException, ends the task as canceled
                        // rather than faulted.
                        tcs.SetCanceled();
                    }
                    catch (Exception ex)
                    {
                        tcs.SetException(ex);
                    }
                },
                priority);

            return tcs.Task;
        }

        public static Task PostAsync(this IDispatcher dispatcher, Action action, DispatcherPriority priority = DispatcherPriority.Normal)
            => PostAsync(dispatcher, () =>
            {
                action();
                return true;
            }, priority);
    }
}
