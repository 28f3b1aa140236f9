/*
 * Exposes the electron column pressure as a float parameter typed as Pressure, bound to the given
 * object name, and adds no behaviour of its own.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// EColumn pressure parameter.
    /// </summary>
    internal class EColumnPressureParameter : ObjectModelParameterFloat<Rendario.Common.Quantities.Pressure>, IEColumnPressure
    {

        public EColumnPressureParameter(SessionInformation sessionInfo, string objectName)
                : base(sessionInfo, objectName)
        {
        }
    }
}
