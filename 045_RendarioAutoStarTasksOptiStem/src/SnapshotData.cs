namespace Rendario.AutoStar.Tasks.OptiStem
{
	/// <summary>
	/// Probe corrector values taken by TakeSnapshot and handed back to RestoreSnapshot.
	/// </summary>
	public class SnapshotData
	{
	}
}
