/*
 * The two positions of the specimen holder loading and the two moves between them.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum AutomatedSpecimenHolderLoadingState
    {
        Retracting,
        Inserted,
        Inserting,
        Retracted,
    }
}
