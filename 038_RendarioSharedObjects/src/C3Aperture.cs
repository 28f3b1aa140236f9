namespace Rendario.SharedObjects
{
    /// <summary>
    /// The C3 aperture of a preset, by its diameter.
    /// </summary>
    public class C3Aperture : ICircularAperture
    {
        public double Diameter { get; set; }
    }
}
