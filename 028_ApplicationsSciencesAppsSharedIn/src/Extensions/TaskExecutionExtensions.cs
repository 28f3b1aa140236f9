/*
 * Helpers that race a task against a delay and that describe how a task failed.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common.Extensions;

public static class TaskExecutionExtensions
{

    /// <summary>
    /// Whichever of the two tasks finishes first wins. On timeout the task is not cancelled and
    /// keeps running. For example, a 500 ms timeout against a 2 s task throws TimeoutException
    /// after about 500 ms.
    /// </summary>
    public static async Task<TResult> ExecuteTaskAsyncWithTimeout<TResult>(Task<TResult> task, int millisecondsTimeout)
    {
        var result = await Task.WhenAny(task, Task.Run(async () => await Task.Delay(millisecondsTimeout)));

        // If the task faulted first, reading Result throws an AggregateException wrapping its
        // error.
        if (result == task)
            return task.Result;

        throw new TimeoutException();
    }

    /// <summary>
    /// Unlike the method above, a timeout does not throw. The action runs, and the task is then
    /// awaited until it finishes.
    /// </summary>
    public static async Task<TResult> ExecuteTaskAsyncWithActionAfterTimeout<TResult>(Task<TResult> task, int millisecondsTimeout, Action? actionAfterTimeout)
    {
        var result = await Task.WhenAny(task, Task.Run(async () => await Task.Delay(millisecondsTimeout)));

        // If the task finishes first, the action is skipped. Otherwise it runs once while the task
        // is still pending.
        if (result != task)
            actionAfterTimeout?.Invoke();

        return await task;
    }

    public static bool IsFaultedOrCancelled(this Task task)
    {
        return task.IsFaulted || task.IsCanceled;
    }

    public static string GetTaskFailureMessage(this Task task)
    {
        // Checked before cancellation because a cancelled task has no Exception.
        if (task.Exception != null) 
            return task.Exception.Message;

        if (task.IsCanceled) 
            return "Task is cancelled"; 

        return "No task failure message available";
    }
}
