// Stand-in for IControllableTask of the outside Rendario.Applications.Common.Tasks library: a task that can be stopped, paused and resumed while it runs.
namespace Rendario.Applications.Common.Tasks
{
    public interface IControllableTask : ITask
    {
        void Stop();

        void Pause();

        void Resume();
    }
}
