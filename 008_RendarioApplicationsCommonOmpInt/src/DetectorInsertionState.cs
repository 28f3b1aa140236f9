/*
 * Insertion states of a detector: two positions and the two moves between them.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum DetectorInsertionState
    {
        Inserted,
        Retracted,
        Inserting,
        Retracting,
    }
}
