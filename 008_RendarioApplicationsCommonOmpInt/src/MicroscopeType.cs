namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The product family of the microscope.
    /// </summary>
    public enum MicroscopeType
    {
        Talos
    }
}
