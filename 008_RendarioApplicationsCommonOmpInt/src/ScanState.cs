/*
 * Lists four scan states with fixed integer values, starting from zero.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ScanState
    {
        Idle = 0,
        Running = 1,
        Stopping = 2,
        Waiting = 3
    }
}
