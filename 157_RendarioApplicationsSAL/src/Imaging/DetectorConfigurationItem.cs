using System.Linq;
using Rendario.Applications.SAL;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Represents a single detector in combination with the corresponding weight.
    /// </summary>
    public class DetectorConfigurationItem
    {
        /// <summary>
        /// The weight is passed as a percentage and stored as a fraction, for example 75 becomes
        /// 0.75. Assigning the Weight property later skips this scaling.
        /// </summary>
        public DetectorConfigurationItem(IDetector detector, double weight, bool isInverted = false)
        {
            this.Detector = detector;
            this.Weight = weight / 100.0; // converted from percentage
            this.IsInverted = isInverted;
        }

        /// <summary>
        /// Gets or sets the detector of this combination.
        /// </summary>
        public IDetector Detector { get; set; }

        /// <summary>
        /// Gets or sets the weight of this detector.
        /// </summary>
        public double Weight { get; set; }

        /// <summary>
        /// Gets or sets whether the detector used for image acquisition is inverted.
        /// </summary>
        public bool IsInverted { get; set; }
    }
}
