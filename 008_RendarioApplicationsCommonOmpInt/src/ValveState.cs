/*
 * Open aliases Opened at zero, so Closed is one and Unknown two.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ValveState
    {
        Opened,
        Open = Opened,
        Closed,
        Unknown,
    }
}
