/*
 * Sample loader states; Idle is zero, so a default value reads Idle.
 */
namespace Rendario.Applications.Common.Omp.Interface.SampleLoading
{
    public enum SampleLoaderState
    {
        Idle,
        Booting,
        DockingOrUndocking,
    }
}
