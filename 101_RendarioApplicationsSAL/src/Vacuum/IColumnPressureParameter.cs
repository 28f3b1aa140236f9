/*
 * Exposes the ion column pressure as a float parameter typed as Pressure, bound to the given
 * object name, with no behaviour of its own.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// IColumn pressure parameter.
    /// </summary>
    internal class IColumnPressureParameter : ObjectModelParameterFloat<Rendario.Common.Quantities.Pressure>, IIColumnPressure
    {
        public IColumnPressureParameter(SessionInformation sessionInfo, string objectName) 
            : base(sessionInfo, objectName)
        {
        }
    }
}
