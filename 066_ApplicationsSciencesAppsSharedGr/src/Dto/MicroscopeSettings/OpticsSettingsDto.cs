/*
 * Flat snapshot of column optics: spot, intensity, beam and focus values, TEM and STEM
 * magnification, lens, probe, illumination, projector and column modes, beam tilts and beam, image
 * and diffraction shifts, stigmators, EFTEM and XL flags, and nested energy filter and aperture
 * settings.
 */
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    public class OpticsSettingsDto
    {
        /// <summary>
        /// Nullable values such as this one can be left unset, unlike the plain doubles below,
        /// where an unset value reads as 0 and cannot be told apart from a real 0.
        /// </summary>
        public int? SpotIndex { get; set; }

        public double? Intensity { get; set; }

        public double? BeamDiameter { get; set; }

        public double Focus { get; set; }

        public double DeFocus { get; set; }

        public double StemDeFocus { get; set; }

        /// <summary>
        /// Stays null unless assigned; no magnification object is created here.
        /// </summary>
        public TemMagnificationDto TemMagnification { get; set; }

        public double? StemFieldOfView { get; set; }

        public double? StemMagnification { get; set; }

        public double? BeamConvergence { get; set; }

        public double CameraLength { get; set; }

        public double DiffractionFocus { get; set; }

        //Lens Mode
        public ObjectiveLensMode ObjectiveLensMode { get; set; }

        /// <summary>
        /// ProbeMode, IlluminationMode and IlluminationProbeSubMode are nullable, whereas
        /// ObjectiveLensMode, ProjectorMode and both column modes are not and default to their zero
        /// member.
        /// </summary>
        public ProbeMode? ProbeMode { get; set; }

        public IlluminationMode? IlluminationMode { get; set; }

        public IlluminationProbeSubMode? IlluminationProbeSubMode { get; set; }

        public ProjectorMode ProjectorMode { get; set; }

        //Column Mode
        public ColumnOperatingMode ColumnOperatingMode { get; set; }

        public ColumnOperatingTemSubMode ColumnOperatingTemSubMode { get; set; }

        //Beam
        public double BeamTiltX { get; set; }

        public double BeamTiltY { get; set; }

        public double BeamShiftX { get; set; }

        public double BeamShiftY { get; set; }

        public double ImageShiftX { get; set; }

        public double ImageShiftY { get; set; }

        public double DiffractionShiftX { get; set; }

        public double DiffractionShiftY { get; set; }

        //Stigmators
        public double? GunStigmatorX { get; set; }

        public double? GunStigmatorY { get; set; }

        public double CondenserStigmatorX { get; set; }

        public double CondenserStigmatorY { get; set; }

        public double ObjectiveStigmatorX { get; set; }

        public double ObjectiveStigmatorY { get; set; }

        public double DiffractionStigmatorX { get; set; }

        public double DiffractionStigmatorY { get; set; }

        public bool EFTEMOn { get; set; }

        public bool XLModeOn { get; set; }

        //Apertures
        public EnergyFilterDto EnergyFilter { get; set; }

        public AperturesDto Apertures { get; set; }
    }
}
