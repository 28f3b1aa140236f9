
/*
 * Shared static simulated values for chamber docking and the loadlock rough pump, plus a helper
 * that retracts all gas-injection needles through the microscope interface.
 */
using Rendario.Applications.SAL.INT1;
namespace Rendario.Applications.SAL.Infrastructure
{
    public static class VacuumAndWaferExchangeSimulation
    {
        public static readonly ActualValueDefault<bool> ChamberDocked = new ActualValueDefault<bool>();
        public static readonly ActualValueDefault<bool> LoadlockRoughPumpActive = new ActualValueDefault<bool>();

        public static void ResetGISSystem()
        {
            Microscope.GetMicroscopeInterface().GasInjection.Gis.RetractAllNeedles();
        }
    }
}
