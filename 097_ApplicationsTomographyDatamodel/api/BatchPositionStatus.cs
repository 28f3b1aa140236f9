// Added: the state of a batch position, written from its callers (tasks and recipe builder).
namespace Applications.Tomography.Datamodel
{
    public enum BatchPositionStatus
    {
        Acquiring,
        AutoRefine,
        Refining,
        Refined,
        Done,
        Failed,
        Skipped,
        Locked
    }
}
