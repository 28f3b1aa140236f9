// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
// Its member names are the holder id states that the instrument reports and is set to, by name.
namespace Rendario.Applications.SAL
{
    public enum HolderIDStates
    {
        GenericHolder,
        SDB8InchWaferHolder,
        SDB8InchWaferHolderV2
    }
}
