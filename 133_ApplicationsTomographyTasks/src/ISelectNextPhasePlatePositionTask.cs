/*
 * Task contract configured with a settling time for selecting the next phase plate position.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface ISelectNextPhasePlatePositionTask : ITask
    {
        double SettlingTime { get; set; }
    }
}
