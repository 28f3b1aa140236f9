/*
 * Exposes the named object-model entry as a float parameter in Pressure units behind IPressure;
 * the constructor only forwards session and name.
 */
using Rendario.Common.Quantities;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class VacuumPressure : ObjectModelParameterFloat<Pressure>, IPressure
    {
        public VacuumPressure(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
