// Added: the state of a batch position, written from its callers (tasks, recipe builder and the batch positions list of the screens).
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
        Locked,
        Valid,
        Acquired
    }
}
