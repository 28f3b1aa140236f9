// Stand-in for ITask of the outside Rendario.Applications.Common.Tasks library: a unit of work that a sequence executes.
namespace Rendario.Applications.Common.Tasks
{
    public interface ITask
    {
        /// <summary>
        /// Runs the task to its end; failure and stopping are reported by TaskFailedException and TaskStoppedException.
        /// </summary>
        void Execute();
    }
}
