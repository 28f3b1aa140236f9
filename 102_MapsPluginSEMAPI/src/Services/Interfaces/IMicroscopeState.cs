/*
 * Read-only queries for the microscope's beam voltage in volts and its model name.
 */
namespace Maps.Plugin.SEM.API.Services.Interfaces;

public interface IMicroscopeState
{
    double GetCurrentElectronBeamVoltageInV();
    string GetMicroscopeModel();
}
