namespace Rendario.SharedObjects
{
    /// <summary>
    /// The C2 aperture of a preset, by its diameter.
    /// </summary>
    public class C2Aperture : ICircularAperture
    {
        public double Diameter { get; set; }
    }
}
