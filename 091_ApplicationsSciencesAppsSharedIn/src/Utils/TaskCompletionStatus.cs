namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    /// <summary>
    /// How a task that ran in the background ended: to its end, stopped, failed as the task itself reported
    /// (a task failure), or in error (any other exception).
    /// </summary>
    public enum TaskCompletionStatus
    {
        Completed,
        Stopped,
        Failed,
        Error
    }
}
