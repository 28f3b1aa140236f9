namespace Rendario.Applications.NanoMineral.ImageProcessing
{
    /// <summary>
    /// Builds the porosity image of a measurement.
    /// </summary>
    public interface IPorosityImageGenerator
    {
    }
}
