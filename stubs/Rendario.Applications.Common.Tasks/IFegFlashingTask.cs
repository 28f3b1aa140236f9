// Stand-in for IFegFlashingTask of the outside Rendario.Applications.Common.Tasks library: the task that flashes the tip
// of a field emission gun.
namespace Rendario.Applications.Common.Tasks
{
    public interface IFegFlashingTask : ITask
    {
    }
}
