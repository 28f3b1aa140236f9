namespace Rendario.AutoStar.Tasks.AutoCtf
{
	/// <summary>
	/// Event data of the defocus and astigmatism tasks' Result, AcquiredImage and
	/// ThonRingMaskImage events.
	/// </summary>
	public class DefocusAstigmatismTaskResultEventArgs
	{
	}

	public class DefocusAstigmatismTaskAcquiredImageEventArgs
	{
	}

	public class DefocusAstigmatismTaskThonRingMaskImageEventArgs
	{
	}
}
