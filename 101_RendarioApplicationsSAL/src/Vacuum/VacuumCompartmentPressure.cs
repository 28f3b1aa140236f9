/*
 * Exposes a compartment's pressure as a float parameter typed as Pressure. VacuumCompartment
 * creates one of these for each compartment under the name Name.Pressure.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Vacuum compartment pressure parameter.
    /// </summary>
    internal class VacuumCompartmentPressure : ObjectModelParameterFloat<Rendario.Common.Quantities.Pressure>, IVacuumCompartmentPressure
    {
        public VacuumCompartmentPressure(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
