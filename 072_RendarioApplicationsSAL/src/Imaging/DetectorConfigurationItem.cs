/*
 * Pairs a detector with a weight and an inversion flag; the constructor takes the weight as a
 * percentage and stores it as a fraction, so 50 becomes 0.5.
 */
using System;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Common.gen;


namespace Rendario.Applications.SAL.Imaging
{
    public class DetectorConfigurationItem
    {
        public DetectorConfigurationItem(IDetector detector, double weight, bool isInverted = false)
        {
            this.Detector = detector;
            this.Weight = weight / 100;
            this.IsInverted = isInverted;
        }

        public IDetector Detector { get; set; }
        public double Weight { get; set; }
        public Boolean IsInverted { get; set; }
    }
}
