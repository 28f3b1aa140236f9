namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The exposure settings of a camera: exposure time and pre-exposure.
    /// </summary>
    public interface ICameraExposureParams
    {
    }
}
