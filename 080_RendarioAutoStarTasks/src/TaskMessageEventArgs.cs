using System;

namespace Rendario.AutoStar.Tasks
{
	/// <summary>
	/// Event data of <see cref="ITask.MessageReported"/>: the message the task gives.
	/// </summary>
	public class TaskMessageEventArgs : EventArgs
	{
		public TaskMessageEventArgs(string message)
		{
			Message = message;
		}

		public string Message { get; }
	}
}
