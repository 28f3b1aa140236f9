using System;

namespace Rendario.AutoStar.Tasks.AutoCtf
{
	/// <summary>
	/// Contract of the task that <see cref="IFactory"/> creates through CreateComaCorrectionTask.
	/// </summary>
	public interface IComaCorrectionTask : ITask, IPreconditionsChecker, IDisposable
	{
	}
}
