namespace Rendario.AutoStar.Tasks
{
	/// <summary>
	/// Defines an interface for accessing an auto-star task.
	/// </summary>
	public interface ITask
	{
		/// <summary>
		/// Returns the name of the task.
		/// </summary>
		string Name { get; }
		/// <summary>
		/// Returns the current state of the task.
		/// </summary>
		TaskState State { get; }
		/// <summary>
		/// Occurs when the state of the task is changed.
		/// </summary>
		event TaskStateChangeEventHandler StateChanged;
		/// <summary>
		/// Occurs when the execution progress of the task is changed.
		/// </summary>
		event TaskProgressEventHandler ProgressChanged;
		/// <summary>
		/// Occurs when the task gives a message.
		/// </summary>
		event TaskMessageEventHandler MessageReported;
		/// <summary>
		/// Retruns whethe the task can pause.
		/// </summary>
		bool CanPause { get; }
		/// <summary>
		/// Returns whether the task can abort.
		/// </summary>
		bool CanAbort { get; }
		/// <summary>
		/// Starts the execution of the task.
		/// </summary>
		void Execute();
		/// <summary>
		/// Instructs the task to pause.
		/// </summary>
		void Pause();
		/// <summary>
		/// Instructs the task to resume.
		/// </summary>
		void Resume();
		/// <summary>
		/// Instructs the task to abort.
		/// </summary>
		void Abort();
		/// <summary>
		/// Wait until the task becomes inactive (aborted, completed or failed) due to its internal operation or external instruction and return its state.
		/// </summary>
		/// <returns>The state of the <see cref="ITask"/> when it becomes inactive.</returns>
		TaskState WaitInactive();
		/// <summary>
		/// Wait until the task enters the Running state.
		/// </summary>
		void WaitHasStarted();
	}

	/// <summary>
	/// Indicates the state of an auto-star task.
	/// </summary>
	public enum TaskState : int
	{
		/// <summary>
		/// The task is idle.
		/// </summary>
		Idle = 0,
		/// <summary>
		/// The task is running.
		/// </summary>
		Running,
		/// <summary>
		/// The task is pausing.
		/// </summary>
		Pausing,
		/// <summary>
		/// The task is aborting.
		/// </summary>
		Aborting,
		/// <summary>
		/// The task has paused.
		/// </summary>
		Paused,
		/// <summary>
		/// The task has completed.
		/// </summary>
		Completed,
		/// <summary>
		/// The task has failed.
		/// </summary>
		Failed,
		/// <summary>
		/// The task has been ourcibly aborted.
		/// </summary>
		Aborted
	}

	/// <summary>
	/// Represents the method that handles auto-star <see cref="ITask"/>'s events that indicate changes to the state of an <see cref="ITask"/>.
	/// </summary>
	/// <param name="sender">The <see cref="ITask"/> that raised the event.</param>
	/// <param name="eventArgs">The event data.</param>
	public delegate void TaskStateChangeEventHandler(object sender, TaskStateChangedEventArgs eventArgs);

	/// <summary>
	/// Represents the method that handles auto-star <see cref="ITask"/>'s events that indicate changes of the execution information of an <see cref="ITask"/>.
	/// </summary>
	/// <param name="sender">The <see cref="ITask"/> that raised the event.</param>
	/// <param name="eventArgs">The event data.</param>
	public delegate void TaskProgressEventHandler(object sender, TaskProgressEventArgs eventArgs);
	/// <summary>
	/// Represents the method that handles auto-star <see cref="ITask"/>'s events that indicate messages sent by an <see cref="ITask"/>.
	/// </summary>
	/// <param name="sender">The <see cref="ITask"/> that raised the event.</param>
	/// <param name="eventArgs">The event data.</param>
	public delegate void TaskMessageEventHandler(object sender, TaskMessageEventArgs eventArgs);
}
