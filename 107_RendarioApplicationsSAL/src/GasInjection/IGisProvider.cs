/*
 * Extends IGis with a purge-all start and lists gas injection temperature control states.
 */
namespace Rendario.Applications.SAL.GasInjection
{
    using Rendario.Applications.SAL;

    public interface IGisProvider : IGis
    {
        void PurgeAllStart();
    }

    public enum GisTemperatureControlState
    {
        Inactive,
        ActiveAtSetPoint,
        ActiveRegulating,
        Unavailable
    }
}
