using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Simulated DF2 STEM detector with fixed starting values.
    /// </summary>
    public sealed class OfflineDf2Detector : OfflineStemDetectorBase
    {
        /// <summary>
        /// Constructor for the class.
        /// </summary>
        public OfflineDf2Detector()
        {
            Id = Detector.Df2;
            Name = "DF2";
            CommercialName = Name;
            // The initial gain of 0.5 and offset of 0.0 lie inside the 0 to 1 ranges reported
            // below.
            Gain = 0.5;
            Offset = 0.0;
        }

        /// <summary>
        /// Returns range for Gain
        /// </summary>
        public override RangeData<double> GetGainRange()
        {
            return new RangeData<double>(0.0, 1.0);
        }

        /// <summary>
        /// Returns range for Offset
        /// </summary>
        public override RangeData<double> GetOffsetRange()
        {
            return new RangeData<double>(0.0, 1.0);
        }
    }
}
