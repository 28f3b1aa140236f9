namespace Applications.SciencesAppsShared.Infrastructure.Common.Extensions;

public static class TaskStateExtensions
{
    /// <summary>
    /// A task runs until it has completed, failed or been cancelled.
    /// </summary>
    public static bool IsRunning(this Task task) => task != null && !task.IsCompleted;
}
