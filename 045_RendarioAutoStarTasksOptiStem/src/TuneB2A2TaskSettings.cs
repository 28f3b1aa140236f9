using Rendario.AutoStar;
using Rendario.AutoStar.Tasks;

namespace Rendario.AutoStar.Tasks.OptiStem
{
	#region TuneB2A2TaskSettings

	/// <summary>
	/// Settings to be used by the tuning algorithm
	/// </summary>
	public struct TuneB2A2TaskSettings
	{
		/// <summary>
		/// The maximum number of iterations.
		/// </summary>
		public int MaxNumberOfIterations;

		/// <summary>
		/// The dwell time.
		/// </summary>
		public double DwellTime;

		/// <summary>
		/// The minimum fit quality.
		/// </summary>
		public double MinimumFitQuality;
	}

	#endregion
}
