// Stand-in for the options of the outside Rendario.Applications.Common.Tasks library's acquisition task factory: whether a
// task may hand on simulated images, and whether it opens and closes the column valves around its acquisition. The
// stand-in tasks take the offline camera's images and leave the valves alone either way.
namespace Rendario.Applications.Common.Tasks
{
    public class AcquireImageTaskOptions
    {
        public bool AllowSimulationImages { get; set; }

        public bool AutomateColumnValves { get; set; } = true;
    }
}
