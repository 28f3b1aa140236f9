// Stand-in for UnmanagedTaskBase of the mixed-mode AutoStar basic task wrapper (native, not buildable here):
// the managed side of a native AutoStar task. The native task library does not run here, so a started task
// reports that and ends Failed; it never pauses or aborts.
using System;

namespace Rendario.AutoStar.Tasks.Basic
{
    public abstract unsafe class UnmanagedTaskBase : ITask, IDisposable
    {
        private readonly object sync = new object();
        private void* pTask;
        private TaskState state = TaskState.Idle;
        private bool disposed;

        protected UnmanagedTaskBase()
        {
        }

        protected UnmanagedTaskBase(void* pTask)
        {
            this.pTask = pTask;
        }

        public string Name => GetType().Name;

        public TaskState State
        {
            get { lock (sync) { return state; } }
        }

        public event TaskStateChangeEventHandler StateChanged;
        public event TaskProgressEventHandler ProgressChanged;
        public event TaskMessageEventHandler MessageReported;

        public bool CanPause => false;

        public bool CanAbort => false;

        public void Execute()
        {
            lock (sync)
            {
                if (disposed)
                {
                    throw new ObjectDisposedException(Name);
                }
                if (state == TaskState.Running)
                {
                    throw new InvalidOperationException(Name + " is already running.");
                }
                state = TaskState.Failed;
            }
            MessageReported?.Invoke(this, new TaskMessageEventArgs(Name + ": the native task is not available on this system."));
            StateChanged?.Invoke(this, new TaskStateChangedEventArgs(TaskState.Failed));
        }

        public void Pause()
        {
        }

        public void Resume()
        {
        }

        public void Abort()
        {
        }

        public TaskState WaitInactive()
        {
            return State;
        }

        public void WaitHasStarted()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            lock (sync)
            {
                disposed = true;
                pTask = null;
            }
        }
    }
}
