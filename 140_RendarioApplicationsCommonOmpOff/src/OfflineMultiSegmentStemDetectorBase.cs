/*
 * Base for offline segmented STEM detectors: a subclass passes an id, a name and segment names,
 * and gets one segment per name.
 */
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
	/// <summary>
	/// Base class for segmented STEM detectors
	/// </summary>
	public abstract class OfflineMultiSegmentStemDetectorBase : OfflineStemDetectorBase, IMultiSegmentStemDetector
	{
		protected OfflineMultiSegmentStemDetectorBase(Detector id, string name, IEnumerable<string> segmentNames)
		{
			Id = id;
			Name = name;
			CommercialName = name;
			// ToList enumerates segmentNames once and in order, creating each segment with both
			// values at 0.0, so Segments is a fixed list afterwards.
			Segments = segmentNames.Select(segmentName => new OfflineStemDetectorSegment(segmentName, 0.0, 0.0)).ToList();
		}

		public IMultiSegmentStemDetectorContext CreateMultiSegmentContext()
		{
			throw new System.NotSupportedException();
		}

		public IEnumerable<IStemDetectorSegment> Segments { get; }
	}
}
