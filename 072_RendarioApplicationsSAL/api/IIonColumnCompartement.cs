// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by IonColumnVacuumCompartment.</summary>
    public interface IIonColumnCompartement : Vacuum.IVacuumCompartment, IIsAvailable
    {
        IIonColumnBottomCompartement Bottom { get; }
        IIonColumnSourceCompartement Source { get; }
    }
}
