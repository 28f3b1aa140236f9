/*
 * Task contract configured with an alpha backlash direction and a stage relaxation time.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface IApplyAlphaBacklashTask : ITask
    {
        BackLashADirection BacklashADirection { get; set; }
        double StageRelaxationTime { get; set; }
    }
}
