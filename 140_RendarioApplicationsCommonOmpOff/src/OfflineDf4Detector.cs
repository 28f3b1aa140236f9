/*
 * Offline four-segment STEM detector: it passes its id, the name DF4 and four segment names to
 * OfflineMultiSegmentStemDetectorBase, then starts with gain 73 and offset 2, both inside the 0 to
 * 100 ranges it reports.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    public sealed class OfflineDf4Detector : OfflineMultiSegmentStemDetectorBase
    {
        /// <summary>
        /// Static, so every instance shares one array of segment names.
        /// </summary>
        private static readonly string[] _segmentNames =
            new string[] { "Segment1", "Segment2", "Segment3", "Segment4" };

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        public OfflineDf4Detector()
            : base(Detector.Df4, "DF4", _segmentNames)
        {
            Gain = 73.0;
            Offset = 2.0;
        }

        /// <summary>
        /// Returns range for Gain
        /// </summary>
        public override RangeData<double> GetGainRange()
        {
            return new RangeData<double>(0.0, 100.0);
        }

        /// <summary>
        /// Returns range for Offset
        /// </summary>
        public override RangeData<double> GetOffsetRange()
        {
            return new RangeData<double>(0.0, 100.0);
        }
    }
}
