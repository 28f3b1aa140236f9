/*
 * Holds the optics state of the microscope as modes, lens values, shifts, stigmators, the energy
 * filter and the apertures, with a copy constructor that MicroscopeData's copy constructor calls
 * for its optics section. The copy gives the magnification an instance of its own and assigns
 * every other member as it stands.
 */
using System;
using Rendario.Drawing;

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

        /// <summary>
        /// Requires a non-null source: MicroscopeData's copy constructor passes its source's optics
        /// here, so an optics section set to null there fails at the first member read.
        /// </summary>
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
            // Copied into a new instance so that changing the copy's magnification leaves the
            // source's alone; a null magnification on the source stays null on the copy.
            TemMagnification = other.TemMagnification == null ? null : new TemMagnification(other.TemMagnification);
            Focus = other.Focus;
            Defocus = other.Defocus;
            StemDefocus = other.StemDefocus;
            StemFieldOfView = other.StemFieldOfView;
            StemMagnification = other.StemMagnification;
            BeamConvergence = other.BeamConvergence;
            DiffractionFocus = other.DiffractionFocus;
            ColumnOperatingTemSubMode = other.ColumnOperatingTemSubMode;
            BeamTilt = other.BeamTilt;
            BeamShift = other.BeamShift;
            ImageShift = other.ImageShift;
            DiffractionShift = other.DiffractionShift;
            GunStigmator = other.GunStigmator;
            CondenserStigmator = other.CondenserStigmator;
            ObjectiveStigmator = other.ObjectiveStigmator;
            DiffractionStigmator = other.DiffractionStigmator;
            XLModeOn = other.XLModeOn;
            // EnergyFilter is a class, so the copy and the source refer to one filter object: a
            // property changed on the filter through either of them shows through both.
            EnergyFilter = other.EnergyFilter;
            // Assigned as it stands, so whatever object the source's apertures refer to is the
            // same one the copy refers to.
            Apertures = other.Apertures;
        }

        public ColumnOperatingMode ColumnOperatingMode { get; set; }

        public ProjectorMode ProjectorMode { get; set; }

        public ObjectiveLensMode ObjectiveLensMode { get; set; }

        public bool EFTEMOn { get; set; }

        /// <summary>
        /// The nullable members from here on start as null on a new instance and keep whatever null
        /// or value the source had when copied.
        /// </summary>
        public ProbeMode? ProbeMode { get; set; }

        public IlluminationMode? IlluminationMode { get; set; }

        public IlluminationProbeSubMode? IlluminationProbeSubMode { get; set; }

        public int? SpotIndex { get; set; }

        public double? Intensity { get; set; }

        public double? BeamDiameter { get; set; }

        public double Cameralength { get; set; }

        /// <summary>
        /// Starts as a fresh instance, so a newly built Optics never has a null magnification; it
        /// is null only when set so or copied from a source where it was null.
        /// </summary>
        public TemMagnification TemMagnification { get; set; } = new TemMagnification();

        public double Focus { get; set; }

        public double Defocus { get; set; }

        public double StemDefocus { get; set; }

        public double? StemFieldOfView { get; set; }

        public double? StemMagnification { get; set; }

        public double? BeamConvergence { get; set; }

        public double DiffractionFocus { get; set; }

        public ColumnOperatingTemSubMode ColumnOperatingTemSubMode { get; set; }

        public PointD BeamTilt { get; set; }

        public PointD BeamShift { get; set; }

        public PointD ImageShift { get; set; }

        public PointD DiffractionShift { get; set; }

        /// <summary>
        /// Null on a gun that has no stigmator.
        /// </summary>
        public PointD? GunStigmator { get; set; }

        public PointD CondenserStigmator { get; set; }

        public PointD ObjectiveStigmator { get; set; }

        public PointD DiffractionStigmator { get; set; }

        public bool XLModeOn { get; set; }

        /// <summary>
        /// Null on a column without an energy filter.
        /// </summary>
        public EnergyFilter EnergyFilter { get; set; }

        public Apertures Apertures { get; set; }
    }
}
