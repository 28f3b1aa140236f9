// Stand-in for ControllableCompositeTask of the outside Rendario.Applications.Common.Tasks library: Execute runs the task's
// OnExecute; its steps call CheckExecutionStatus, which waits while the task is paused and ends the run with a
// TaskStoppedException once it is stopped. Each change of state is told through ExecutionStatusChange, and the task
// posts its notifications as a feedback source; a task that posts its failures has a TaskFailedException posted as its
// error before it goes on (the library's calibration tasks do; its other tasks leave the failure to their callers).
using System;
using System.Threading;

namespace Rendario.Applications.Common.Tasks
{
    public abstract class ControllableCompositeTask : IControllableTask, IFeedbackSource
    {
        private readonly ManualResetEventSlim _notPaused = new ManualResetEventSlim(true);
        private volatile bool _stopRequested;

        public event EventHandler<EventArgs<TaskExecutionStatus>> ExecutionStatusChange;

        public event EventHandler<FeedbackSourceEventArgs> ErrorPosted;

        public event EventHandler<EventArgs<string>> MessagePosted;

        public event EventHandler<FeedbackSourceEventArgs> NotificationPosted;

        public event EventHandler<EventArgs<double>> ProgressChanged;

        public TaskExecutionStatus ExecutionStatus { get; private set; } = TaskExecutionStatus.Unstarted;

        public void Execute()
        {
            _stopRequested = false;
            OnExecutionStatusChange(TaskExecutionStatus.Running);
            try
            {
                OnExecute();
            }
            catch (TaskStoppedException)
            {
                OnExecutionStatusChange(TaskExecutionStatus.Stopped);
                throw;
            }
            catch (Exception e)
            {
                if (e is TaskFailedException && PostsFailures)
                {
                    ErrorPosted?.Invoke(this, new FeedbackSourceEventArgs(e.Message, null));
                }

                OnExecutionStatusChange(TaskExecutionStatus.Faulted);
                throw;
            }
            finally
            {
                CleanUp();
            }

            OnExecutionStatusChange(TaskExecutionStatus.Ready);
        }

        public virtual void Stop()
        {
            _stopRequested = true;
            OnExecutionStatusChange(TaskExecutionStatus.Stopping);
            _notPaused.Set();
        }

        public virtual void Pause()
        {
            _notPaused.Reset();
            OnExecutionStatusChange(TaskExecutionStatus.Paused);
        }

        public virtual void Resume()
        {
            _notPaused.Set();
            OnExecutionStatusChange(TaskExecutionStatus.Running);
        }

        protected virtual bool PostsFailures => false;

        protected abstract void OnExecute();

        /// <summary>
        /// Runs after each run, however it ended.
        /// </summary>
        protected virtual void CleanUp()
        {
        }

        /// <summary>
        /// Tells the listeners how far the run has come, in percent.
        /// </summary>
        protected void UpdateProgress(double percentage)
        {
            ProgressChanged?.Invoke(this, new EventArgs<double>(percentage));
        }

        /// <summary>
        /// Runs one step of the task, once the task is not paused; a stopped task ends here.
        /// </summary>
        protected void ExecuteSubTask(Action step)
        {
            CheckExecutionStatus();
            step();
        }

        protected void CheckExecutionStatus()
        {
            _notPaused.Wait();
            if (_stopRequested)
            {
                throw new TaskStoppedException("The task was stopped.");
            }
        }

        /// <summary>
        /// Runs a step of this task as a task of its own, between two checks of this task's state.
        /// </summary>
        protected void ExecuteSubTask(ITask subTask)
        {
            CheckExecutionStatus();
            subTask.Execute();
            CheckExecutionStatus();
        }

        /// <summary>
        /// Waits the given time in steps of at most a tenth of a second, checking the task's state at each step, so a
        /// paused task waits longer and a stopped one ends.
        /// </summary>
        protected void InterruptableDelay(int milliseconds)
        {
            var end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            CheckExecutionStatus();
            while (DateTime.UtcNow < end)
            {
                Thread.Sleep((int)Math.Min(100, Math.Max(0, (end - DateTime.UtcNow).TotalMilliseconds)));
                CheckExecutionStatus();
            }
        }

        protected void ShowMessage(string message)
        {
            MessagePosted?.Invoke(this, new EventArgs<string>(message));
        }

        /// <summary>
        /// Posts a notification to the listeners; reportStatusMessage is taken in the callers' form and not kept.
        /// </summary>
        protected void ShowNotification(string message, string caption = null, bool reportStatusMessage = false)
        {
            NotificationPosted?.Invoke(this, new FeedbackSourceEventArgs(message, caption));
        }

        private void OnExecutionStatusChange(TaskExecutionStatus status)
        {
            ExecutionStatus = status;
            ExecutionStatusChange?.Invoke(this, new EventArgs<TaskExecutionStatus>(status));
        }
    }
}
