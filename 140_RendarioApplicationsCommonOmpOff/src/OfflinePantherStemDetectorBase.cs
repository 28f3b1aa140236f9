/*
 * Base for offline Panther segmented detectors. It supplies eight fixed segment names, four inner
 * and four outer, along with gain and offset ranges and offset-only mode.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
	/// <summary>
	/// Base class for offline Panther segmented STEM detectors.
	/// </summary>
	public class OfflinePantherStemDetectorBase : OfflineMultiSegmentStemDetectorBase
	{
		protected OfflinePantherStemDetectorBase(Detector id, string name)
			: base(id, name, _segmentNames)
		{
			// The starting gain of 40 and offset of -40 lie inside the ranges below, 0 to 85 and
			// -82 to 0.
			Gain = 40;
			Offset = -40;
		}

		/// <summary>
		/// Being static, the array is initialized before the base constructor call reads it, and
		/// all instances share the same names.
		/// </summary>
		private static readonly string[] _segmentNames =
		{
			"SegmentInner1",
			"SegmentInner2",
			"SegmentInner3",
			"SegmentInner4",
			"SegmentOuter1",
			"SegmentOuter2",
			"SegmentOuter3",
			"SegmentOuter4"
		};

		public override RangeData<double> GetGainRange()
		{
			return new RangeData<double>(0, 85);
		}

		public override RangeData<double> GetOffsetRange()
		{
			return new RangeData<double>(-82, 0);
		}

		public override OffsetMode OffsetMode => OffsetMode.OffsetOnly;
	}
}
