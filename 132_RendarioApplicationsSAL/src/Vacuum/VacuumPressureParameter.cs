/*
 * Exposes the named object-model entry as a float parameter in Pressure units behind
 * IElectronColumnSourcePressure, with all logic in the base class.
 */
using Rendario.Common.Quantities;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class VacuumPressureParameter : ObjectModelParameterFloat<Pressure>, IElectronColumnSourcePressure
    {
        public VacuumPressureParameter(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
