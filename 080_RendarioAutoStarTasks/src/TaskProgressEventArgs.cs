using System;

namespace Rendario.AutoStar.Tasks
{
	/// <summary>
	/// Event data of <see cref="ITask.ProgressChanged"/>: the part of the execution that is done, from 0 to 1.
	/// </summary>
	public class TaskProgressEventArgs : EventArgs
	{
		public TaskProgressEventArgs(double progress)
		{
			Progress = progress;
		}

		public double Progress { get; }
	}
}
