/*
 * Holds a detector together with a weight and an inversion flag; the constructor, not the setter,
 * divides the weight by 100, so 50 becomes 0.5.
 */
namespace Rendario.Applications.SAL.Imaging
{
    public class DetectorConfigurationItem
    {
        public DetectorConfigurationItem(xTInstrument.IDetector detector, double weight, bool isInverted = false)
        {
            Detector = detector;
            Weight = weight / 100;
            IsInverted = isInverted;
        }

        public xTInstrument.IDetector Detector { get; set; }
        public double Weight { get; set; }
        public bool IsInverted { get; set; }
    }
}
