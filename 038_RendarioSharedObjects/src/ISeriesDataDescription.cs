/*
 * Gives internal access to the microscope data behind a series.
 */
namespace Rendario.SharedObjects
{
    internal interface ISeriesDataDescription
    {
        MicroscopeData Data { get; }
    }
}
