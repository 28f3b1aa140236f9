namespace Rendario.AutoStar.Tasks.AutoCtf
{
	/// <summary>
	/// A result of a coma task, read through Result and handed on by the Result events.
	/// </summary>
	public class ComaTaskResult
	{
	}

	public class ComaTaskResultEventArgs
	{
	}

	public class ComaTaskAcquiredImageEventArgs
	{
	}

	public class ComaTaskZemlinTableauEventArgs
	{
	}
}
