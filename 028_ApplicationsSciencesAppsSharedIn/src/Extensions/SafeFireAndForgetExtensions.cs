/*
 * Runs a task without awaiting it at the call site. Both public overloads hand it to an async void
 * handler that awaits the task, logs any failure at debug level and swallows it. The optional
 * callback receives the exception only when it matches the requested type.
 */
using Rendario.Applications.Common.Logging;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Extensions;

public static class SafeFireAndForgetExtensions
{
    /// <summary>
    /// One shared logger serves every call.
    /// </summary>
    private static ILogMessage Log { get; set; } = new LogMessage("SciencesAppsShared", typeof(SafeFireAndForgetExtensions));

    public static void SafeFireAndForget(this Task task, in Action<Exception>? onException = null, in bool continueOnCapturedContext = false) =>
           HandleSafeFireAndForget(task, continueOnCapturedContext, onException);

    /// <summary>
    /// With TException set to OperationCanceledException, a cancelled task reaches the callback,
    /// while any other failure is only logged.
    /// </summary>
    public static void SafeFireAndForget<TException>(this Task task, in Action<TException>? onException = null, in bool continueOnCapturedContext = false)
        where TException : Exception =>
            HandleSafeFireAndForget(task, continueOnCapturedContext, onException);

    /// <summary>
    /// The caller returns at the first incomplete await. Exceptions from the awaited task are
    /// caught here, so they do not reach the caller's synchronization context.
    /// </summary>
    private static async void HandleSafeFireAndForget<TException>(Task task, bool continueOnCapturedContext, Action<TException>? onException)
        where TException : Exception
    {
        try
        {
            // With the default false, logging and the callback may run on a thread-pool thread
            // instead of the caller's context.
            await task.ConfigureAwait(continueOnCapturedContext);
        }
        catch (Exception ex) when (ex is Exception ||
                                    (ex is AggregateException aex && aex.InnerExceptions.All(aex => aex is Exception)))
        {
            // Exception is swallowed here

            // LOG
            Log.Debug($"{nameof(SafeFireAndForget)} failed with [{ex.GetType().Name}]: {ex.Message}", ex);

            // The callback is only invoked when the exception is a TException.
            if (ex is TException typedException)
                onException?.Invoke(typedException);
        }
    }
}
