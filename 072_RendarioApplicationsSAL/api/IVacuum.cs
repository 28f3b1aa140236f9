// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Vacuum.ServiceView;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>Implemented by VacuumFunctionGroup.</summary>
    public interface IVacuum
    {
        IChamber Chamber { get; }
        IVacuumPressure VacuumPressure { get; }
    }
}
