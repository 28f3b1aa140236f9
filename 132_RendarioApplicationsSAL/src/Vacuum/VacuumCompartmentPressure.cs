/*
 * Exposes the named object-model entry as a float parameter in Pressure units behind
 * IVacuumCompartmentPressure, with all logic in the base class.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class VacuumCompartmentPressure : ObjectModelParameterFloat<Pressure>,
        IVacuumCompartmentPressure
    {
        public VacuumCompartmentPressure(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {}
    }
}
