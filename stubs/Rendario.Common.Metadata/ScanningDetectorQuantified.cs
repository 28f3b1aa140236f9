// Stand-in for ScanningDetectorQuantified of the outside Rendario.Common.Metadata library: a scanning detector with its settings.
using Rendario.Common.Quantities;

namespace Rendario.Common.Metadata
{
    public class ScanningDetectorQuantified : DetectorQuantified
    {
        public string Signal { get; set; }

        public Magnitude Gain { get; set; }

        public Magnitude EnhancedGain { get; set; }

        public Voltage Offset { get; set; }

        public double? ContrastNormalized { get; set; }

        public double? BrightnessNormalized { get; set; }

        public Voltage GridVoltage { get; set; }

        public Voltage SuctionTubeVoltage { get; set; }

        public Voltage FrontEndVoltage { get; set; }

        public Voltage ConverterElectrodeVoltage { get; set; }

        public Voltage ScintillatorVoltage { get; set; }
    }
}
