/*
 * Task contract that is only told whether auto zero loss is active.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface IAutoZeroLossStartUpCheckTask : ITask
    {
        bool IsAutoZeroLossActive { set; }
    }
}
