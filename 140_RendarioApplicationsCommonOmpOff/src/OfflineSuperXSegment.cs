using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Implementation of the <see cref="ISuperXSegment"/> for offline EDX detector.
    /// The offline EDX segment is not retractable and therefore the inserting and retracting 
    /// are virtual performed by the offline EDX detector that owns the segment (<see cref="OfflineEdxDetectorBase.Insert"/> and
    /// <see cref="OfflineEdxDetectorBase.Retract"/>).
    /// </summary>
    public class OfflineSuperXSegment : ISuperXSegment
    {
        /// <summary>
        /// Segment values are constants, so every segment reports the same readings.
        /// </summary>
        public OfflineSuperXSegment(int segmentId, string name)
        {
            SegmentId = segmentId;
            Name = name;
        }
        /// <summary>
        /// The ID of the segment.
        /// </summary>
        public int SegmentId { get; }

        /// <summary>
        /// The offline EDX detector segment name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The offline EDX dead time fraction value in percent.
        /// </summary>
        public double DeadTimeFraction => 0.1;

        /// <summary>
        /// The offline EDX temperature value in Kelvin.
        /// </summary>
        public double Temperature => 203.15;

        /// <summary>
        /// The offline EDX input count rate in counts per second.
        /// </summary>
        public int InputCountRate => 25999;

        /// <summary>
        /// The offline EDX output count rate in counts per second.
        /// </summary>
        public int OutputCountRate => 23399;

        /// <summary>
        /// Indicates whether the EDX is available.
        /// </summary>
        public bool IsAvailable => true;
    }
}
