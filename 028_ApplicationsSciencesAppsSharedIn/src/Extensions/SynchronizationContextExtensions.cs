/*
 * Runs work on a SynchronizationContext. The PostAsync overloads give the caller a task that
 * completes through a TaskCompletionSource once the posted work ends. That task carries the work's
 * result, cancellation or exception.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common.Extensions;

public static class SynchronizationContextExtensions
{
    public static void Post(this SynchronizationContext sync, Action action)
    {
        // The state argument is null because the callback ignores it and just runs the action.
        sync!.Post(_ => action(), null);
    }

    /// <summary>
    /// The function runs on the context. An OperationCanceledException marks the task cancelled
    /// rather than faulted, and any other exception faults it.
    /// </summary>
    public static Task<TResult> PostAsync<TResult>(this SynchronizationContext sync, Func<TResult> function)
    {
        var tcs = new TaskCompletionSource<TResult>();

        sync.Post(() =>
        {
            try
{
                tcs.SetResult(function());
            }
            catch (OperationCanceledException)
            {
                tcs.SetCanceled();
            }
            catch (Exception ex)
            {
                tcs.SetException(ex);
            }
        });

        return tcs.Task;
    }

    /// <summary>
    /// Wraps the action as a function returning true so it reuses the same completion and error
    /// mapping; the result is hidden behind the non-generic Task.
    /// </summary>
    public static Task PostAsync(this SynchronizationContext sync, Action action)
    {
        return sync.PostAsync(() =>
        {
            action();
            return true;
        });
    }

    /// <summary>
    /// The asynchronous delegate is started on the context, and its completion is copied into the
    /// returned task. For faults, the first inner exception is unwrapped, so callers see the
    /// original exception type rather than an AggregateException.
    /// </summary>
    public static Task<TResult> PostAsync<TResult>(this SynchronizationContext sync, Func<Task<TResult>> task)
    {
        var tcs = new TaskCompletionSource<TResult>();

        sync.Post(() => task()
            .ContinueWith(x =>
            {
                if (x.IsFaulted) tcs.SetException(x.Exception?.InnerException ?? new InvalidOperationException("Unknown fault"));
                else if (x.IsCanceled) tcs.SetCanceled();
                else if (x.IsCompleted) tcs.SetResult(x.Result);
                else tcs.SetResult(default!);
            }));

        return tcs.Task;
    }

    /// <summary>
    /// Follows the same pattern as the generic overload, using a bool completion source to back the
    /// non-generic Task.
    /// </summary>
    public static Task PostAsync(this SynchronizationContext sync, Func<Task> task)
    {
        var tcs = new TaskCompletionSource<bool>();

        sync.Post(() => task()
            .ContinueWith(x =>
            {
                if (x.IsFaulted) tcs.SetException(x.Exception?.InnerException ?? new InvalidOperationException("Unknown fault"));
                else if (x.IsCanceled) tcs.SetCanceled();
                else if (x.IsCompleted) tcs.SetResult(true);
                else tcs.SetResult(false);
            }));

        return tcs.Task;
    }
}
