namespace Rendario.AutoStar.Tasks.OptiStem
{
	/// <summary>
	/// The probe corrector values that the auto calibration set, returned by
	/// <see cref="ITuneB2A2Task.GetCalibratedProbeCorrectorValues"/>.
	/// </summary>
	public class CalibratedProbeCorrectorValues
	{
	}
}
