/*
 * Exposes the named object-model entry as a float parameter in Pressure units behind
 * IEColumnPressure, with all logic in the base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class EColumnPressureParameter : ObjectModelParameterFloat<Pressure>, IEColumnPressure
    {
        public EColumnPressureParameter(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {}
    }
}
