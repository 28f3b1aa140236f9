namespace Rendario.SharedObjects
{
    /// <summary>
    /// The Sa aperture of a preset, by its diameter.
    /// </summary>
    public class SaAperture : ICircularAperture
    {
        public double Diameter { get; set; }
    }
}
