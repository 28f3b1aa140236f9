using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Offline implementation of HAADF STEM detector.
    /// </summary>
    public sealed class OfflineHaadfDetector : OfflineStemDetectorBase
    {
        /// <summary>
        /// Constructor for Offline HAADF STEM detector.
        /// </summary>
        public OfflineHaadfDetector()
        {
            Id = Detector.Haadf;
            Name = "HAADF";
            CommercialName = Name;
            // Gain 0 lies within the 0 to 100 gain range and offset 2 within the -12 to 12 offset
            // range reported below.
            Gain = 0;
            Offset = 2;
        }

        /// <inheritdoc />
        public override RangeData<double> GetGainRange()
        {
            return new RangeData<double>(0, 100);
        }

        /// <inheritdoc />
        public override RangeData<double> GetOffsetRange()
        {
            return new RangeData<double>(-12, 12);
        }
    }
}
