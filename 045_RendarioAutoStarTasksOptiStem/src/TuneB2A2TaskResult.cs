namespace Rendario.AutoStar.Tasks.OptiStem
{
	/// <summary>
	/// The result of a B2/A2 tuning run, read through <see cref="ITuneB2A2Task.Result"/>.
	/// </summary>
	public struct TuneB2A2TaskResult
	{
	}
}
