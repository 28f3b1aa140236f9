namespace Rendario.Applications.Common.Omp.Offline
{
	using Rendario.Applications.Common.Omp.Interface;

	/// <summary/>
	public sealed class OfflineBfSDetector : OfflinePantherStemDetectorBase
	{
		/// <summary/>
		public OfflineBfSDetector() : base(Detector.BFS, "BF-S")
		{
		}
	}
}
