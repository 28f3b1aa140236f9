namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// The service that holds the microscope configurations of the mineral database.
    /// </summary>
    public interface ISemConfigurationService
    {
    }
}
