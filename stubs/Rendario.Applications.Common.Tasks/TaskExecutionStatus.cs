// Stand-in for TaskExecutionStatus of the outside Rendario.Applications.Common.Tasks library: the states a controllable task passes through.
namespace Rendario.Applications.Common.Tasks
{
    public enum TaskExecutionStatus
    {
        Idle,
        Running,
        Paused,
        Stopping,
        Stopped,
        Faulted,
        Ready,
        Unstarted,
        NotStarted,
        Starting,
        Accepted,
        Completed
    }
}
