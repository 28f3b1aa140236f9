namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A detector of the microscope: its identifier, names and kind.
    /// </summary>
    public interface IDetector
    {
        Detector Id { get; }
        string Name { get; }
        string CommercialName { get; }
        DetectorType Type { get; }
    }
}
