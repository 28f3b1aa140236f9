// Stand-in for VacuumPropertiesQuantified of the outside Rendario.Common.Metadata library: the pressures at acquisition.
using Rendario.Common.Quantities;

namespace Rendario.Common.Metadata
{
    public class VacuumPropertiesQuantified
    {
        public Pressure SamplePressure { get; set; }

        public Pressure ProjectionChamberPressure { get; set; }

        public Pressure ElectronSourcePressure { get; set; }

        public Pressure ElectronColumnPressure { get; set; }

        public Pressure IonColumnPressure { get; set; }

        public VacuumMode? VacuumMode { get; set; }
    }
}
