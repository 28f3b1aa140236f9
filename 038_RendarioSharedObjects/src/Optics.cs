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
            SpotIndex = other.SpotIndex;
            Intensity = other.Intensity;
            BeamDiameter = other.BeamDiameter;
            Cameralength = other.Cameralength;
            ImageShift = other.ImageShift;
            TemMagnification = other.TemMagnification == null ? null : new TemMagnification(other.TemMagnification);
        }

        public ColumnOperatingMode ColumnOperatingMode { get; set; }

        public ProjectorMode ProjectorMode { get; set; }

        public ObjectiveLensMode ObjectiveLensMode { get; set; }

        public bool EFTEMOn { get; set; }

        public ProbeMode? ProbeMode { get; set; }

        public IlluminationMode? IlluminationMode { get; set; }

        public IlluminationProbeSubMode? IlluminationProbeSubMode { get; set; }

        public int? SpotIndex { get; set; }

        public double? Intensity { get; set; }

        public double? BeamDiameter { get; set; }

        public double Cameralength { get; set; }

        /// <summary>
        /// The objective image shift.
        /// </summary>
        public System.Drawing.PointF ImageShift { get; set; }

        public TemMagnification TemMagnification { get; set; } = new TemMagnification();
    }
}
