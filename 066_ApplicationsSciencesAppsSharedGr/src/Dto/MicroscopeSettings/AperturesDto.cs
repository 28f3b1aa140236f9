/*
 * Holds three aperture diameters, each nullable, so any of them may be left unset.
 */
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    public class AperturesDto
    {
        public double? C2ApertureDiameter { get; set; }

        public double? C3ApertureDiameter { get; set; }

        public double? SaApertureDiameter { get; set; }
    }
}
