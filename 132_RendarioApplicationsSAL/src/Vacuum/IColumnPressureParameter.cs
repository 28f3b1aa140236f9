/*
 * Exposes the named object-model entry as a float parameter in Pressure units behind
 * IIColumnPressure, with all logic in the base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class IColumnPressureParameter : ObjectModelParameterFloat<Pressure>, IIColumnPressure
    {
        public IColumnPressureParameter(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
