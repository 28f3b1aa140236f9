namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The column of the microscope.
    /// </summary>
    public interface IColumn
    {
        IOptics Optics { get; }

        ISource Source { get; }

        double ScanRotation { get; set; }
    }
}
