/*
 * Energy filter settings; every property is nullable, so each may be left unset, including the
 * EntranceApertureType enum, which would otherwise default to its zero member.
 */
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    public class EnergyFilterDto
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
