// Stand-in for MeasurementParameters of the mixed-mode AutoStar basic task wrapper (native, not buildable here):
// the measurement parameters that an AutoCtf task measures with; the task interfaces only pass it through.
namespace Rendario.AutoStar.Tasks.Basic
{
    public class MeasurementParameters
    {
    }
}
