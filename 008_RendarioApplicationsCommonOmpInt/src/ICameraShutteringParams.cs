namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The shuttering settings of a camera.
    /// </summary>
    public interface ICameraShutteringParams
    {
    }
}
