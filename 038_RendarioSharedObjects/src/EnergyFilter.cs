using System;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// The settings of the energy filter: voltages, the energy selection slit, the energy shift and
    /// the entrance aperture; null where the filter does not report one.
    /// </summary>
    [Serializable]
    public class EnergyFilter
    {
        public double? AccelerationVoltageOffset { get; set; }

        public double? DriftTubeVoltage { get; set; }

        public bool? EnergySelectionSlitInserted { get; set; }

        public double? EnergySelectionSlitWidth { get; set; }

        public double? EnergyShift { get; set; }

        public double? EntranceApertureDiameter { get; set; }

        public EntranceApertureType? EntranceApertureType { get; set; }
    }
}
