/*
 * Slot states in order: Available zero, Occupied one, Unavailable two.
 */
namespace Rendario.Applications.Common.Omp.Interface.SampleLoading
{
    public enum SampleLoaderSlotState
    {
        Available,
        Occupied,
        Unavailable,
    }
}
