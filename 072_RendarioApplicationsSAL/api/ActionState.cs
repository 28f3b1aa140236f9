// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
// The upper-case names that the synchronous action helpers use stand for the same states as the others.
namespace Rendario.Applications.SAL
{
    public enum ActionState
    {
        Unknown,
        Idle,
        Ready,
        Pending,
        Executing,
        Finished,
        Done,
        DoneWithError,
        Cancelled,
        Failed,
        Error,
        NotWriteable,
        Unsupported,
        IDLE = Idle,
        RUNNING = Executing,
        FINISHED = Finished
    }
}
