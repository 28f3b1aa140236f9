using System;

namespace Rendario.AutoStar.Tasks
{
	/// <summary>
	/// Event data of <see cref="ITask.StateChanged"/>: the state the task has entered.
	/// </summary>
	public class TaskStateChangedEventArgs : EventArgs
	{
		public TaskStateChangedEventArgs(TaskState state)
		{
			State = state;
		}

		public TaskState State { get; }
	}
}
