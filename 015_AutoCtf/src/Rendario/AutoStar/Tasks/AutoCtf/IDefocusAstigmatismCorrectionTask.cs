using System;

namespace Rendario.AutoStar.Tasks.AutoCtf
{
	/// <summary>
	/// Contract of the task that <see cref="IFactory"/> creates through CreateDefocusAstigmatismCorrectionTask.
	/// </summary>
	public interface IDefocusAstigmatismCorrectionTask : ITask, IPreconditionsChecker, IDisposable
	{
	}
}
