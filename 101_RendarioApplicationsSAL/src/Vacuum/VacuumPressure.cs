/*
 * Exposes a vacuum system pressure as a float parameter typed as Pressure, available through
 * IPressure, with nothing added.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Pressure in the vacuum system
    /// </summary>
    internal class VacuumPressure : ObjectModelParameterFloat<Rendario.Common.Quantities.Pressure>, IPressure
    {
        public VacuumPressure(SessionInformation sessionInfo, string objectName)
             : base(sessionInfo, objectName)
        {
        }
    }
}
