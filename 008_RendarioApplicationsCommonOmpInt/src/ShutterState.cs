/*
 * Shutter states; Closed is zero, so a default value means Closed.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ShutterState
    {
        Closed,
        Open,
    }
}
