using System;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// The optics section of <see cref="MicroscopeData"/>.
    /// </summary>
    [Serializable]
    public class Optics
    {
        public Optics()
        {
        }

        public Optics(Optics other)
        {
            ColumnOperatingMode = other.ColumnOperatingMode;
            ProjectorMode = other.ProjectorMode;
            ObjectiveLensMode = other.ObjectiveLensMode;
            EFTEMOn = other.EFTEMOn;
            ProbeMode = other.ProbeMode;
            IlluminationMode = other.IlluminationMode;
            IlluminationProbeSubMode = other.IlluminationProbeSubMode;
        }

        public ColumnOperatingMode ColumnOperatingMode { get; set; }

        public ProjectorMode ProjectorMode { get; set; }

        public ObjectiveLensMode ObjectiveLensMode { get; set; }

        public bool EFTEMOn { get; set; }

        public ProbeMode? ProbeMode { get; set; }

        public IlluminationMode? IlluminationMode { get; set; }

        public IlluminationProbeSubMode? IlluminationProbeSubMode { get; set; }
    }
}
