/*
 * Exposes a float pressure parameter bound to the given name, and provides it only through
 * IElectronColumnSourcePressure, despite the class's general name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Vacuum pressure parameter.
    /// </summary>
    internal class VacuumPressureParameter : ObjectModelParameterFloat<Rendario.Common.Quantities.Pressure>, IElectronColumnSourcePressure
    {
        public VacuumPressureParameter(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
