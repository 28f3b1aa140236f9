using System;

namespace Rendario.AutoStar.Tasks.AutoCtf
{
	/// <summary>
	/// Contract of the task that <see cref="IFactory"/> creates through CreateMeasureDefocusAstigmatismTask.
	/// </summary>
	public interface IMeasureDefocusAstigmatismTask : ITask, IPreconditionsChecker, IDisposable
	{
	}
}
