namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A detector of the microscope.
    /// </summary>
    public interface IDetector
    {
        string Name { get; }
    }
}
