// Stand-in for CalibrationsCheckResult of the mixed-mode AutoStar basic task wrapper (native, not buildable here):
// the outcome of a task's calibration check; the task interfaces only pass it through.
namespace Rendario.AutoStar.Tasks.Basic
{
    public class CalibrationsCheckResult
    {
    }
}
