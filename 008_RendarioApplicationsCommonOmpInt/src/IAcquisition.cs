namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Image acquisition of the microscope.
    /// </summary>
    public interface IAcquisition
    {
        ICameraDetector CurrentCamera { get; }
    }
}
