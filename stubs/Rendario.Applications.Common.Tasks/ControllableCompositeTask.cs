// Stand-in for ControllableCompositeTask of the outside Rendario.Applications.Common.Tasks library: Execute runs the task's
// OnExecute; its steps call CheckExecutionStatus, which waits while the task is paused and ends the run with a
// TaskStoppedException once it is stopped.
using System.Threading;

namespace Rendario.Applications.Common.Tasks
{
    public abstract class ControllableCompositeTask : IControllableTask
    {
        private readonly ManualResetEventSlim _notPaused = new ManualResetEventSlim(true);
        private volatile bool _stopRequested;

        public void Execute()
        {
            _stopRequested = false;
            OnExecute();
        }

        public void Stop()
        {
            _stopRequested = true;
            _notPaused.Set();
        }

        public void Pause()
        {
            _notPaused.Reset();
        }

        public void Resume()
        {
            _notPaused.Set();
        }

        protected abstract void OnExecute();

        protected void CheckExecutionStatus()
        {
            _notPaused.Wait();
            if (_stopRequested)
            {
                throw new TaskStoppedException("The task was stopped.");
            }
        }
    }
}
