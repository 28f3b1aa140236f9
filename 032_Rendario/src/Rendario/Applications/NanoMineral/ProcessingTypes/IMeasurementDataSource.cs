namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    /// <summary>
    /// The measurement that results are built from.
    /// </summary>
    public interface IMeasurementDataSource
    {
    }
}
