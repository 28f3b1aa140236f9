/*
 * Cassette docking states; Docked is the only member, at zero.
 */
namespace Rendario.Applications.Common.Omp.Interface.SampleLoading
{
    public enum DockingState
    {
        Docked,
    }
}
