// Stand-in for IDelayTask of the outside Rendario.Applications.Common.Tasks library: a task that waits, run after a stage move so that the stage settles.
namespace Rendario.Applications.Common.Tasks
{
    public interface IDelayTask : ITask
    {
    }
}
