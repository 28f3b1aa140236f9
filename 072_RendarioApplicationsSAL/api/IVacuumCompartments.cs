// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Vacuum.ServiceView;
using System.Collections.Generic;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by VacuumFunctionGroup.</summary>
    public interface IVacuumCompartments
    {
        System.Collections.Generic.IList<Vacuum.IVacuumCompartment> Compartments { get; }
        T GetCompartment<T>();
    }
}
