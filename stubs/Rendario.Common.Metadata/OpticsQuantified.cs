// Stand-in for OpticsQuantified of the outside Rendario.Common.Metadata library: the optics settings of an acquisition.
using Rendario.Common.Quantities;

namespace Rendario.Common.Metadata
{
    public class OpticsQuantified
    {
        public System.Windows.Point? GunTiltRaw { get; set; }

        public System.Windows.Point? StigmatorRaw { get; set; }

        public Voltage AccelerationVoltage { get; set; }

        public Voltage DecelerationVoltage { get; set; }

        public Current EmissionCurrent { get; set; }

        public Current BeamCurrent { get; set; }

        public Point<Length>? FullScanFieldOfView { get; set; }

        public Point<Length>? ScanFieldOfView { get; set; }

        public Length WorkingDistance { get; set; }

        public Length EucentricWorkingDistance { get; set; }

        public Point<Length>? BeamShift { get; set; }

        public bool? SampleTiltCorrectionOn { get; set; }

        public Angle SamplePreTiltAngle { get; set; }

        public string OpticalMode { get; set; }

        public bool? CrossOverOn { get; set; }

        public Length SpotSize { get; set; }

        public Voltage FibL1Voltage { get; set; }

        public Voltage FibL2Voltage { get; set; }

        public AperturesQuantified Apertures { get; set; } = new AperturesQuantified();
    }
}
