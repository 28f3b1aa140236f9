/*
 * Defines an offline STEM detector named BF with a fixed identity, a starting gain of 0 and offset
 * of 12, and constant gain and offset ranges.
 */
namespace Rendario.Applications.Common.Omp.Offline
{
	using Rendario.Applications.Common.Omp.Interface;
	using Rendario.Applications.Common.Types;

	/// <summary/>
	public sealed class OfflineBfDetector : OfflineStemDetectorBase
	{
		/// <summary/>
		public OfflineBfDetector()
		{
			Id = Detector.BF;
			Name = "BF";
			CommercialName = Name;
			// The starting offset of 12 lies inside the -50 to 50 range returned by
			// GetOffsetRange.
			Gain = 0.0;
			Offset = 12.0;
		}

		/// <summary/>
		public override RangeData<double> GetGainRange()
		{
			return new RangeData<double>(0.0, 100.0);
		}

		/// <summary/>
		public override RangeData<double> GetOffsetRange()
		{
			return new RangeData<double>(-50.0, 50.0);
		}
	}
}
