// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public enum IonSourceState
    {
        Undefined,
        Off,
        On,
        OnLocal,
        Standby,
        Ready,
        Emitting,
        HvRamping,
        HvInterlock,
        EtdInterlock,
        SupplyInterlock,
        Tripped,
        TrippedOpen,
        TrippedClosed
    }
}
