namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A camera of the microscope.
    /// </summary>
    public interface ICameraDetector : IDetector
    {
    }
}
