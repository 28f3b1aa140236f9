/*
 * Detection statuses; Succeeded is the only member, at zero, the default.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum SpecimenHolderDetectionStatus
    {
        Succeeded,
    }
}
