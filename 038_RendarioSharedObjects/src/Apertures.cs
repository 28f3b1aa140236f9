namespace Rendario.SharedObjects
{
    /// <summary>
    /// The apertures of a preset; an aperture that is not set is null.
    /// </summary>
    public class Apertures
    {
        public C2Aperture C2Aperture { get; set; }

        public C3Aperture C3Aperture { get; set; }

        public SaAperture SaAperture { get; set; }
    }
}
