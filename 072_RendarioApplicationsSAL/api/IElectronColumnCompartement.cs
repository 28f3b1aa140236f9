// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ElectronColumnVacuumCompartment.</summary>
    public interface IElectronColumnCompartement : Vacuum.IVacuumCompartment, IIsAvailable
    {
        IElectronColumnMiddleCompartement Middle { get; }
        IElectronColumnSourceCompartement Source { get; }
    }
}
