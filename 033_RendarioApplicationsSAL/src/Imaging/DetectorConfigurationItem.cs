using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Detector configuration item to be used in the signal manager for providing configuration for pipeline data.
    /// </summary>
    public class DetectorConfigurationItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="detector">Detector for the configuration.</param>
        /// <param name="weight">Weight for the detector [0-100].</param>
        /// <param name="isInverted">Indicates whether the detector should be inverted or not.</param>
        public DetectorConfigurationItem(IDetector detector, double weight, bool isInverted = false)
        {
            Detector = detector;
            // The weight is given as a percentage and stored as a fraction, for example 75 becomes
            // 0.75; it is not clamped, so 150 becomes 1.5.
            Weight = weight / 100.0;
            IsInverted = isInverted;
        }

        /// <summary>
        /// Gets or sets the detector.
        /// </summary>
        public IDetector Detector { get; set; }

        /// <summary>
        /// Gets or sets the Detector weight [0-1].
        /// </summary>
        public double Weight { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the detector will be inverted or not.
        /// </summary>
        public bool IsInverted { get; set; }
    }
}
