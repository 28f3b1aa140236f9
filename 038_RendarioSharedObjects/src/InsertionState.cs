/*
 * Lists insertion states, including in-progress transitions and an error state.
 */
namespace Rendario.SharedObjects
{
    public enum InsertionState
    {
        Inserting,
        Inserted,
        Retracting,
        Retracted,
        Error
    }
}
